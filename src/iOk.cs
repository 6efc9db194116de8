/*
 * Localizes the "Ok" label when it starts. It finds LoadXmlData on the "international" object,
 * matches font, material and style to langChoice, then reads this language's "Ok", "Ok Size" and
 * "Ok X" strings to set text, font size and vertical position.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iOk : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	
	
	public void Start() {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		switch( lxml.langChoice ) {
			
		case 0:
			GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			// The renderer gets the font's own material so the glyphs draw from that font's
			// texture.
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
		// tmp is reused for all three lookups; each value is applied before the next lookup
		// overwrites it.
		lxml.languages[lxml.langChoice].TryGetValue("Ok", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Ok Size", out tmp);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Ok X", out tmp);

		// For "Ok X" = "-0.25" under InvariantInfo, local y becomes -0.25 and x and z stay as
		// placed.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
			
	}
	
	void Update() {
			
	}
	
}
