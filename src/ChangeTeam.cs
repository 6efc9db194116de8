using System;
using UnityEngine;

/// <summary>
/// Shows the team kit sprite and flag for teamChoice. Team must hold 24 names matching the resource
/// folders.
/// </summary>
public class ChangeTeam : MonoBehaviour {
	
	public GameObject TeamGO;
	public GameObject FlagGO;
	private LoadXmlData lxml;
	
	public string[] Team = new string[24];
	
	// Use this for initialization
	void Start () {
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		// Loads Resources/Team/<name>/<name>-01 and Flags/<name>. A missing path yields a null
		// sprite.
		TeamGO.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("Team/"+Team[lxml.teamChoice]+"/"+Team[lxml.teamChoice]+"-01");
		FlagGO.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("Flags/"+Team[lxml.teamChoice]);
	}
	
	public void Change(){
		TeamGO.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("Team/"+Team[lxml.teamChoice]+"/"+Team[lxml.teamChoice]+"-01");
		FlagGO.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("Flags/"+Team[lxml.teamChoice]);
		// Stores teamChoice under the "KickItUpTeam" key, separate from the "KickItUpTeam1" key
		// that RightTeam writes.
		PlayerPrefs.SetInt("KickItUpTeam",lxml.teamChoice);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
