/*
 * Localizes the tutorial text once at startup. LoadXmlData on the "international" object gives
 * langChoice, which picks the font, its material and style, and selects the table whose
 * "tutorialText", "tutorialSize" and "tutorialX" strings set text, font size and vertical
 * position.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iTutorial : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Each case sets style, material and font together; the Russian entry, index 2, is bold.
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
		// TryGetValue leaves tmp null when "tutorialText" is absent, so the mesh shows no text.
		lxml.languages[lxml.langChoice].TryGetValue("tutorialText", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("tutorialSize", out tmp);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("tutorialX", out tmp);

		// The "tutorialX" value sets local y; InvariantInfo keeps "-1.5" parsing as -1.5 where a
		// comma is the decimal mark.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
		
	}
	
	void Update() {
		
	}
		
}
