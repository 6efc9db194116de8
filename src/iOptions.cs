/*
 * Localizes the "Options" label at startup from LoadXmlData on the "international" object:
 * langChoice chooses the font, its material and a bold or normal style, and indexes the table
 * whose "Options", "Options Size" and "Options X" entries give text, size and height.
 */
using UnityEngine;
using System;
using System.Globalization;

public class iOptions : MonoBehaviour {
	
	
	private LoadXmlData lxml;
	
	public void Start() {
		
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
		
		// A langChoice outside 0 to 3 skips every case, so the authored font stays while strings
		// still come from that index.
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
		lxml.languages[lxml.langChoice].TryGetValue("Options", out tmp);
		GetComponent<TextMesh>().text = tmp;
		lxml.languages[lxml.langChoice].TryGetValue("Options Size", out tmp);
		// A missing "Options Size" gives a null string, which Convert.ToInt32 turns into 0.
		GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(tmp);
		lxml.languages[lxml.langChoice].TryGetValue("Options X", out tmp);

		// InvariantInfo reads "2.5" as 2.5 on any device culture; this value becomes local y only.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(tmp, NumberFormatInfo.InvariantInfo), transform.localPosition.z);
	
	}
	
	void Update() {
			
	}
	
}
