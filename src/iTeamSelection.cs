/*
 * Shows the chosen team's country name in the chosen language. Start caches a SpriteRenderer and
 * the "Music" object, sets font, material and style from langChoice on the "international"
 * object's LoadXmlData, then turns teamChoice into an English country name. That name is a key in
 * the current language's table, and the size and vertical offset come from the shared "Country
 * Size" and "Country X" entries.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iTeamSelection : MonoBehaviour {
	
	public GameObject TeamManager;
	
	
	private SpriteRenderer spriteRender;
	private GameObject musicOff;
	private LoadXmlData lxml;
	
	
	
	void Start() {
		// Both references are looked up once here; Find returns null when no active object named
		// "Music" exists.
		spriteRender = gameObject.GetComponent<SpriteRenderer>();
		musicOff = GameObject.Find("Music");		
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Index 2 is bold; values outside 0 to 3 keep the authored font.
		switch( lxml.langChoice ) {
			
		case 0:
			GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			GetComponent<MeshRenderer>().material = lxml.ENG.material;
			GetComponent<TextMesh>().font = lxml.ENG;
			break;	
			
		case 1:
			GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			GetComponent<MeshRenderer>().material = lxml.POR.material;
			GetComponent<TextMesh>().font = lxml.POR;
			break;	
		case 2:
			GetComponent<TextMesh>().fontStyle = FontStyle.Bold;
			GetComponent<MeshRenderer>().material = lxml.RUS.material;
			GetComponent<TextMesh>().font = lxml.RUS;
			break;	
			
			
		case 3:
			GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			GetComponent<MeshRenderer>().material = lxml.CHI.material;
			GetComponent<TextMesh>().font = lxml.CHI;
			break;	
		}

		// Get and set country name
		string team;
		string tempString = string.Empty;
		
		// Each teamChoice from 0 to 24 maps to an English name used only as a lookup key; any
		// other value leaves tempString at its initial value.
		switch (lxml.teamChoice) {
			
		case 0:
			tempString = "Argentina";
			break;
			
		case 1:
			tempString = "Australia";
			break;
			
		case 2:
			tempString = "Brazil";
			break;
			
		case 3:
			tempString = "Cameroon";
			break;
			
		case 4:
			tempString = "Chile";
			break;
			
		case 5:
			tempString = "China";
			break;
			
		case 6:
			tempString = "Colombia";
			break;
			
		case 7:
			tempString = "England";
			break;
			
		case 8 : 
			tempString = "France";
			break;
	
		case 9:
			tempString = "Germany";
			break;
			
		case 10:
			tempString = "Ghana";
			break;
			
		case 11:
			tempString = "Italy";
			break;
			
		case 12:
			tempString = "Japan";
			break;
			
		case 13:
			tempString = "Mexico";
			break;
			
		case 14:
			tempString = "Netherlands";
			break;
			
		case 15:
			tempString = "Nigeria";
			break;
			
		case 16:
			tempString = "Portugal";
			break;
			
		case 17:
			tempString = "Russia";
			break;
		
		case 18:
			tempString = "South Africa";
			break;
			
		case 19:
			tempString = "South Korea";
			break;
			
		case 20:
			tempString = "Spain";
			break;
			
		case 21:
			tempString = "Sweden";
			break;
			
		case 22:
			tempString = "United States";
			break;
			
		case 23:
			tempString = "Uruguay";
			break;
			
		case 24:
			tempString = "Uruguay";
			break;
		}
		
		// For teamChoice 9 the key is "Germany", and the text becomes that entry in the current
		// language's table; a missing key sets it to null.
		lxml.languages[lxml.langChoice].TryGetValue(tempString, out team);
		GetComponent<TextMesh>().text = team;
		lxml.languages[lxml.langChoice].TryGetValue("Country Size", out team);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(team);
		lxml.languages[lxml.langChoice].TryGetValue("Country X", out team);

		// "Country X" sets local y; InvariantInfo reads "0.5" as 0.5 in every culture.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(team, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
	}
}
