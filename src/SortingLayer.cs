using UnityEngine;

/// <summary>
/// Lets a text mesh be ordered among sprites by setting its sorting order from the inspector.
/// </summary>
public class SortingLayer : MonoBehaviour {
	public int sortingLayer;
	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<MeshRenderer>().sortingOrder = sortingLayer;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
