/*
 * Destroys its own GameObject one second after Start, with no further call.
 */
using UnityEngine;
using System.Collections;

public class DeleteObject : MonoBehaviour {
	
	void Start () {
		
		StartCoroutine(coroutineDestroy());
		
	}
	
	void Update () {
		
	}
	
	IEnumerator coroutineDestroy(){
		
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
		
		yield return null;
	}
}
