/*
 * Shows the last round's score and kick count, read from "KickItUpScore" and "KickItUpKick". The
 * kick count appears at once, while the score is revealed from the right one digit every half
 * second.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {
	
	bool bestscore = true;
	
	public TextMesh nScore, nKick;
	
	public int hScoreP, nKickP;
	
	void Start () {
		
		if(bestscore){
			
			bestscore = false;
			
			hScoreP = PlayerPrefs.GetInt("KickItUpScore",0);
			nKickP = PlayerPrefs.GetInt("KickItUpKick",0);
			
			StartCoroutine(NScore(hScoreP,nKickP));
		}
		
	}
	
	void Update () {
		
	}
	
	IEnumerator NScore(int score,int kick){
				
		int index = 1;
		
		nKick.text = kick.ToString();

		while(index < score.ToString().Length){
			
			nScore.text = ( score%System.Math.Pow(10,index) ).ToString();
			
			index ++;
			yield return new WaitForSeconds(0.5f);
		}
		
		nScore.text = score.ToString();
		
		yield return null;
	}
}
