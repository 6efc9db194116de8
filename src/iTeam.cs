/*
 * Localizes the "Team selection" heading once, in Start. LoadXmlData on the "international" object
 * gives langChoice, which picks font, material and style, and indexes the string table whose "Team
 * selection", "Team selection Size" and "Team selection X" entries set text, size and height.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iTeam : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Values outside 0 to 3 match no case and keep the scene's font.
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
		
		string tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Team selection", out tmp);
		GetComponent<TextMesh>().text = tmp;
		// Convert.ToInt32 turns a null from a missing key into 0 and throws on non-numeric text.
		lxml.languages[lxml.langChoice].TryGetValue("Team selection Size", out tmp);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Team selection X", out tmp);
		
		// Only local y changes; a null or malformed "X" value makes float.Parse throw.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
	
	}
	
	void Update() {
		
	}
		
}
