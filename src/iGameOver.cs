/*
 * Localizes the "Game Over" label at Start. LoadXmlData's langChoice picks font, material and
 * style. The "Game Over", "Game Over Size" and "Game Over X" entries of that language's dictionary
 * then set the text, font size and local y position.
 */
using UnityEngine;
using System.Globalization;
using System;

public class iGameOver : MonoBehaviour {
	
	LoadXmlData lxml;

	// Use this for initialization
	public void Start () {
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
	
		switch(lxml.langChoice){
		case 0:
			
			// Every case sets the font and its matching material together; bold is used only for
			// case 2, and other values keep the current font.
			gameObject.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			gameObject.GetComponent<MeshRenderer>().material = lxml.ENG.material;
			gameObject.GetComponent<TextMesh>().font = lxml.ENG;
			
			break;
		case 1:
			
			gameObject.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			gameObject.GetComponent<MeshRenderer>().material = lxml.POR.material;
			gameObject.GetComponent<TextMesh>().font = lxml.POR;
			
			break;
		case 2:
			
			gameObject.GetComponent<TextMesh>().fontStyle = FontStyle.Bold;
			gameObject.GetComponent<MeshRenderer>().material = lxml.RUS.material;
			gameObject.GetComponent<TextMesh>().font = lxml.RUS;
			
			break;
		case 3:
			
			gameObject.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			gameObject.GetComponent<MeshRenderer>().material = lxml.CHI.material;
			gameObject.GetComponent<TextMesh>().font = lxml.CHI;
			
			break;
		}
		
		string cont;
		
		lxml.languages[lxml.langChoice].TryGetValue("Game Over", out cont);
		
		gameObject.GetComponent<TextMesh>().text = cont;
		
		// Without the key cont is null, giving font size 0 here and an exception from float.Parse
		// below.
		lxml.languages[lxml.langChoice].TryGetValue("Game Over Size", out cont);
		
		gameObject.GetComponent<TextMesh>().fontSize = Convert.ToInt32(cont);
		
		lxml.languages[lxml.langChoice].TryGetValue("Game Over X", out cont);
		
		// Despite the "X" key, this sets local y, parsed with invariant culture so a dot decimal
		// works in any locale.
		transform.localPosition = new Vector3(transform.localPosition.x, float.Parse(cont,NumberFormatInfo.InvariantInfo), transform.localPosition.z);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
