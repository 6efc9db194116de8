/*
 * Gives a sprite button press feedback. A tap disables its 2D collider so further taps are
 * ignored, shows the pressed sprite and plays the click. After 0.1 seconds the coroutine turns the
 * collider back on and shows the active sprite.
 */
using UnityEngine;
using System.Collections;

public class Button : MonoBehaviour {
	public Sprite BtnNormal;
	public Sprite BtnActive;
	public Sprite BtnPress;
	public AudioClip BtnClick;
	
	private SpriteRenderer spriteRender;
	
	// Use this for initialization
	void Start () {
		spriteRender = gameObject.GetComponent<SpriteRenderer>();	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnMouseEnter(){
	}
	
	void OnMouseExit(){
	}
	
	void OnMouseDown(){
		gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnPress;
		AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);
		StartCoroutine(coroutineBtnPress());		
	}
	
	void OnMouseUp(){
	}
	
	IEnumerator coroutineBtnPress(){
		yield return new WaitForSeconds(0.1f);
		gameObject.collider2D.enabled = true;
		spriteRender.sprite = BtnActive;
		yield return null;
	}
}
