/*
 * Localizes the Facebook share label once, in Start. LoadXmlData on the "international" object
 * gives langChoice, which chooses font and material, and selects the table whose "Share on
 * Facebook", "Share on Facebook Size" and "Share on Facebook X" strings set text, font size and
 * vertical position.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iShare : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		// Start needs this object present and its languages filled before this label starts.
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// Here index 2 uses the RUS font with normal style, unlike the other labels, which draw it
		// bold. Values outside 0 to 3 keep the authored font.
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
			GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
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
		// The key is the English phrase itself; its value is the translated label text.
		lxml.languages[lxml.langChoice].TryGetValue("Share on Facebook", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Share on Facebook Size", out tmp);
		// A missing size entry yields null, which Convert.ToInt32 turns into 0.
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Share on Facebook X", out tmp);

		// The "X" value becomes local y; x and z keep their scene values, and a null value makes
		// float.Parse throw.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
	
	}
	
	void Update() {
			
	}
	
}
