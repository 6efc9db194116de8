/*
 * Localizes the "Score" label at startup. LoadXmlData, found on the object named "international",
 * gives langChoice; that index picks the font, its material and style, and selects the table whose
 * "Score", "Score Size" and "Score X" entries set the label's text, size and height.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iScore : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		// If no "international" object exists, Find returns null and this line throws before
		// anything is set.
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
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
		// A missing "Score" key sets the text to null, so the mesh draws nothing.
		lxml.languages[lxml.langChoice].TryGetValue("Score", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Score Size", out tmp);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Score X", out tmp);

		// InvariantInfo keeps "0.8" parsing as 0.8 rather than failing under a comma-decimal
		// culture.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
	
	}
	
	void Update() {
			
	}
	
}
