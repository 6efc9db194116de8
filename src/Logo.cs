/*
 * Waits two seconds after the scene starts, then loads the "main" level from a coroutine.
 */
using UnityEngine;
using System.Collections;


public class Logo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(coroutineBtnPress());
		
	}

	IEnumerator coroutineBtnPress()
	{
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("main");
		yield return null;
	}
}
