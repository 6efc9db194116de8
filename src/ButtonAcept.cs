/*
 * Turns a tap into a scene change to "options". The collider is disabled so the tap registers
 * once, the pressed sprite shows, and the click plays unless the Music object's audioOff flag is
 * set. The scene then loads after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class ButtonAcept : MonoBehaviour {
	public Sprite BtnNormal;
	public Sprite BtnPress;
	public AudioClip BtnClick;
	
	private SpriteRenderer spriteRender;
	private GameObject musicOff;
	
	void Start () {
		spriteRender = gameObject.GetComponent<SpriteRenderer>();	
		musicOff = GameObject.Find("Music");
	}
		
	void OnMouseDown(){
		gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnPress;
		if(!musicOff.GetComponent<Music>().audioOff) {AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);}
		StartCoroutine(coroutineBtnPress());	
	}
	
	IEnumerator coroutineBtnPress(){
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("options");
		yield return null;
	}
}
