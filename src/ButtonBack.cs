/*
 * Closes the pause screen. A tap disables the collider, shows the pressed sprite and plays the
 * click unless Music's audioOff is set. After 0.2 seconds the normal sprite returns, the pause
 * screen's renderer is hidden, and the GameManager's gameState becomes PauseOff.
 */
using UnityEngine;
using System.Collections;

public class ButtonBack : MonoBehaviour {
	public Sprite BtnNormal;
	public Sprite BtnPress;
	public AudioClip BtnClick;
	public GameObject screenPause;
	public GameObject gameManager;	
	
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
		spriteRender.sprite = BtnNormal;
		screenPause.renderer.enabled = false;
		gameManager.GetComponent<GameManager>().gameState = GameManager.State.PauseOff;
		yield return null;
	}
}
