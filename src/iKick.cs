/*
 * Localizes one TextMesh label once, in Start. It reads the shared LoadXmlData from the object
 * named "international", uses its langChoice to choose font, material and style, then fills text,
 * size and height from that language's "Kick Ups" entries.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iKick : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Indices 0 to 3 each swap in a font and that font's own material; index 2 is bold, and
		// any other value keeps the scene's font.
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
		lxml.languages[lxml.langChoice].TryGetValue("Kick Ups", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Kick Ups Size", out tmp);
		// Convert.ToInt32 turns "40" into 40 and a null from a missing key into 0.
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Kick Ups X", out tmp);
		
		// The "X" entry sets local y; InvariantInfo parses "1.5" as 1.5 even where a comma is the
		// decimal mark.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
		
			
	}
	
	void Update() {
		
	}
		
}
