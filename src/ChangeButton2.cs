using UnityEngine;

/// <summary>
/// Enables ButtonStart for players without a high score and ButtonAcept otherwise. Both scripts
/// should start disabled.
/// </summary>
public class ChangeButton2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("KickItUpHightScore",0)==0) {
			gameObject.GetComponent<ButtonStart>().enabled=true;
		} else {
			gameObject.GetComponent<ButtonAcept>().enabled=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
