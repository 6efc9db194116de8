/*
 * Applies the chosen language to one TextMesh at startup. LoadXmlData on the "international"
 * object supplies both the index, which picks font and material, and the per-language table whose
 * "langText", "langSize" and "langX" entries give the label's text, size and vertical offset.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iLang : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	void Start() {
		
		// Start needs that object and component in the scene already; if Find returns null, this
		// line throws.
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
		// The same langChoice indexes the font switch and this table, so font and strings stay in
		// one language.
		lxml.languages[lxml.langChoice].TryGetValue("langText", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("langSize", out tmp);
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("langX", out tmp);
		// Only y changes; x and z keep their scene values.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);

	}
	
	void Update() {
		
	}
		
}
