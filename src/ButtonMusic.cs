/*
 * Toggles the audioOff flag on the object named "Music", which the other buttons read before
 * playing their click. The sprite mirrors the flag: normal while sound is on, pressed while it is
 * off. This button plays no click itself.
 */
using UnityEngine;
using System.Collections;

public class ButtonMusic : MonoBehaviour {
	public Sprite BtnNormal;
	public Sprite BtnPress;
	private GameObject gameobjectMusic;
	private SpriteRenderer spriteRender;
	
	// Use this for initialization
	void Start () {
		gameobjectMusic = GameObject.Find("Music");
		spriteRender = gameObject.GetComponent<SpriteRenderer>();
		if(!gameobjectMusic.GetComponent<Music>().audioOff) {spriteRender.sprite = BtnNormal;} else {spriteRender.sprite = BtnPress;}
	}
	
	void OnMouseDown(){
		gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnPress;
		StartCoroutine(coroutineBtnPress());	
	}
	
	IEnumerator coroutineBtnPress(){
		yield return new WaitForSeconds(0.1f);
		// The flag flips only after the 0.1 second wait, so the pressed sprite shows first. The
		// collider stays off until the flag and the sprite agree again.
		gameobjectMusic.GetComponent<Music>().audioOff = !gameobjectMusic.GetComponent<Music>().audioOff;
		if(!gameobjectMusic.GetComponent<Music>().audioOff) {spriteRender.sprite = BtnNormal;} else {spriteRender.sprite = BtnPress;}	
		gameObject.collider2D.enabled = true;
		yield return null;
	}
}
