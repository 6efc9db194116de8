/*
 * Counts the saved score up digit by digit, once, on the first Update. For 345 the text shows "5",
 * then "45" half a second later, then "345". A one-digit score shows at once.
 */
using UnityEngine;
using System.Collections;

public class Score : MonoBehaviour {
	private bool bestscore = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(bestscore == true){
			bestscore = false;
			StartCoroutine(NScore(PlayerPrefs.GetInt("KickItUpScore",0)));
		}
	}
	
	IEnumerator NScore(int score){
		for(int I= 1;I<score.ToString().Length;I++){
			gameObject.GetComponent<TextMesh>().text = (score % System.Math.Pow(10,I)).ToString();
			yield return new WaitForSeconds(0.5f);
		}
		gameObject.GetComponent<TextMesh>().text = score.ToString();
		yield return null;
	}
}
