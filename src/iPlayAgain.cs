/*
 * Localizes the "Play Again" label once, in Start. LoadXmlData on the "international" object
 * supplies langChoice, which sets font, material and style, and indexes the table read for the
 * "Play Again" text, its "Size" and its "X" entry, the last of which is applied as height.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iPlayAgain : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		// This must run after LoadXmlData has filled languages, or the lookups below find nothing.
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Index 2 is drawn bold; indices 0, 1 and 3 are normal.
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
		lxml.languages[lxml.langChoice].TryGetValue("Play Again", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Play Again Size", out tmp);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Play Again X", out tmp);

		// A null or non-numeric "Play Again X" makes float.Parse throw, and the position keeps its
		// scene value.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
	
	}
	
	void Update() {
			
	}
	
}
