using UnityEngine;



public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Null if no sprite named "_5" is found under Resources; the object is still created, just
		// with no image.
		Sprite img = Resources.Load("_5", typeof(Sprite)) as Sprite;
		GameObject go = new GameObject ("By-Code");
		go.AddComponent (typeof(SpriteRenderer));
		go.GetComponent<SpriteRenderer>().sprite = img;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
