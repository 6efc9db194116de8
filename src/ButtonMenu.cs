/*
 * Opens the pause screen. A tap sets the GameManager's gameState to PauseOn at once. After 0.1
 * seconds the pause screen's renderer is shown, and the button returns to its normal sprite with
 * its collider enabled for another tap.
 */
using UnityEngine;
using System.Collections;

public class ButtonMenu : MonoBehaviour {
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
		// While the state is GameOver the tap does nothing at all: no pause state, sprite change
		// or sound.
		if(gameManager.GetComponent<GameManager>().gameState != GameManager.State.GameOver) {
			gameManager.GetComponent<GameManager>().gameState = GameManager.State.PauseOn;
			gameObject.collider2D.enabled = false;
			spriteRender.sprite = BtnPress;
			if(!musicOff.GetComponent<Music>().audioOff) {AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);}
			StartCoroutine(coroutineBtnPress());	
		}
	}
	
	IEnumerator coroutineBtnPress(){
		yield return new WaitForSeconds(0.1f);
		screenPause.renderer.enabled = true;
		spriteRender.sprite = BtnNormal;
		gameObject.collider2D.enabled = true;
		yield return null;
	}
}
