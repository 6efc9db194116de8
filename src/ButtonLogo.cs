/*
 * Sends a tap on the logo to the "main" scene after 0.1 seconds. The collider is disabled so it
 * fires once, and the click plays unless Music's audioOff is set. The sprite is not changed.
 */
using UnityEngine;
using System.Collections;

public class ButtonLogo : MonoBehaviour {
	public AudioClip BtnClick;
	
	private SpriteRenderer spriteRender;
	private GameObject musicOff;
	
	// Use this for initialization
	void Start () {
		musicOff = GameObject.Find("Music");
	}
	
	// Update is called once per frame
	void Update () {
	}
		
	void OnMouseDown(){
		gameObject.collider2D.enabled = false;
		if(!musicOff.GetComponent<Music>().audioOff) {AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);}
		StartCoroutine(coroutineBtnPress());	
	}
	
	IEnumerator coroutineBtnPress(){
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel("main");
		yield return null;
	}
}
