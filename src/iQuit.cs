/*
 * Localizes the "Quit" label once at startup. It reads langChoice from LoadXmlData on the
 * "international" object to set font, material and style, then takes the "Quit", "Quit Size" and
 * "Quit X" strings from that language's table for text, font size and vertical offset.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iQuit : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Each case sets style before font and material; cases outside 0 to 3 change nothing here.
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
		lxml.languages[lxml.langChoice].TryGetValue("Quit", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Quit Size", out tmp);
		// Convert.ToInt32 reads "36" as 36; text that is not an integer throws FormatException.
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Quit X", out tmp);

		// "Quit X" moves the label along local y only.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
	
	}
	
	void Update() {
			
	}
	
}
