/*
 * Shows the stored "KickItUpHightScore" on this object's TextMesh, revealing it from the rightmost
 * digit one step every half second.
 */
using UnityEngine;
using System.Collections;

public class BestScore : MonoBehaviour {
	
	bool bestscore = true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(bestscore){
			bestscore = false;
			StartCoroutine(Score(PlayerPrefs.GetInt("KickItUpHightScore",0)));
		}
	}
	
	IEnumerator Score(int score){
				
		int index = 1;
		
		// For 345 it shows "5", then "45", then the full "345".
		while(index < score.ToString().Length){
			
			gameObject.GetComponent<TextMesh>().text = ( score%System.Math.Pow(10,index) ).ToString();
			
			index ++;
			yield return new WaitForSeconds(0.5f);
		}
		
		gameObject.GetComponent<TextMesh>().text = score.ToString();
		
		yield return null;
	}
}
