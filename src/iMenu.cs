/*
 * Localizes the "Menu" label once, in Start. The langChoice on the shared LoadXmlData picks a
 * font, its material and a style, and the same index selects the string table whose "Menu", "Menu
 * Size" and "Menu X" entries set text, font size and height.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iMenu : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Only 0 to 3 are handled; the Russian entry, index 2, is set bold.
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
		// TryGetValue leaves tmp null when a key is absent, so the label then shows no text.
		lxml.languages[lxml.langChoice].TryGetValue("Menu", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Menu Size", out tmp);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Menu X", out tmp);

		// The "Menu X" value lands in local y; a null or non-numeric value makes float.Parse
		// throw.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
			
	}
	
	void Update() {
			
	}
	
}
