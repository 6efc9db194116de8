/*
 * Handles the start tap, which either requests an interstitial ad through LoadXmlData's admob or
 * loads a scene after 0.2 seconds. The scene is chosen by the high score read once in Start:
 * "game" if it is above 0, else "tutorial".
 */
using UnityEngine;
using System.Collections;

public class ButtonStart : MonoBehaviour {
	public Sprite BtnNormal;
	public Sprite BtnPress;
	public AudioClip BtnClick;
	
	private SpriteRenderer spriteRender;
	private GameObject musicOff;
	private GameObject xmlGO;
	private int numberHScore;
	
	void Start () {
		spriteRender = gameObject.GetComponent<SpriteRenderer>();	
		musicOff = GameObject.Find("Music");
		xmlGO = GameObject.Find("international");
		numberHScore =  PlayerPrefs.GetInt("KickItUpHightScore",0);
	}
		
	void OnMouseDown(){
		gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnPress;
		
		if(Application.loadedLevelName == "gameover")
		{
			// On the gameover scene, an iGameOver of 0 requests the ad and sets iGameOver to 3
			// instead of loading a scene; any other value loads the scene. On both ad paths the
			// collider stays disabled.
			if(GameObject.Find("Music").GetComponent<Music>().iGameOver == 0)
			{
				xmlGO.GetComponent<LoadXmlData>().admob.RequestInterstitial();
				GameObject.Find("Music").GetComponent<Music>().iGameOver = 3;
			} else
			{
				StartCoroutine(coroutineBtnPress());
			}
			
		} else
		{
		 	xmlGO.GetComponent<LoadXmlData>().admob.RequestInterstitial();
		}
		
		// Runs on every path, so every tap clicks once.
		if(!musicOff.GetComponent<Music>().audioOff) {AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);}
		
	}
	
	IEnumerator coroutineBtnPress(){
		yield return new WaitForSeconds(0.2f);
		if(numberHScore > 0) {	
			Application.LoadLevel("game");
		} else {
			Application.LoadLevel("tutorial");
		}
		yield return null;
	}
}
