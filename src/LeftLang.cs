/*
 * Steps the shared language index held by the LoadXmlData component on the "international" object
 * one place back when this sprite button is tapped. OnMouseDown locks the collider, shows the
 * pressed sprite and plays the click unless the Music object has audio off, then starts a
 * coroutine. After 0.2 s the coroutine wraps and saves the index, restyles the LText label from
 * the new language's fonts and dictionary, reruns the four menu label components and unlocks the
 * button.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class LeftLang : MonoBehaviour
{

	public Sprite BtnNormal;
	public Sprite BtnPress;
	public AudioClip BtnClick;
	public GameObject LText;
	public GameObject BtnTTeam;
	public GameObject BtnTCredits;
	public GameObject BtnTBack;
	public GameObject BtnTQuit;
	
	private SpriteRenderer spriteRender;
	private GameObject musicOff;
	/// <summary>
	/// Cached once in Start, so the "international" object must already exist when this button
	/// starts; LoadXmlData keeps that object alive across level loads.
	/// </summary>
	private LoadXmlData lxml;

	void Start()
	{
		spriteRender = gameObject.GetComponent<SpriteRenderer>();
		musicOff = GameObject.Find("Music");
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
	}

	void OnMouseDown()
	{
		// Disable btn - avoid to tap lots times
		this.gameObject.collider2D.enabled = false;
		// Change btn sprite
		spriteRender.sprite = BtnPress;
		// Play btn click sound
		if(musicOff.GetComponent<Music>().audioOff==false)
		{	AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);   }
		// Because the collider is disabled before this, a tap during the 0.2 s wait gets no
		// OnMouseDown, so one tap moves the index exactly one step.
		StartCoroutine(coroutineBtnPress());
	}

	/// <summary>
	/// Going back wraps: index 0 becomes 3 and index 2 becomes 1, so langChoice stays in 0..3, the
	/// range covered by the switch and by lxml.languages.
	/// </summary>
	IEnumerator coroutineBtnPress()
	{
		// DEF: wait till changing sprite to avoid fake tap
		yield return new WaitForSeconds(0.2f);
		// Choice previous language
		if(lxml.langChoice>0)
		{	lxml.langChoice--;	}
		else
		{	lxml.langChoice = 3;	}
		// Save language to playerprefs
		PlayerPrefs.SetInt("KickItUpLang", lxml.langChoice);
		PlayerPrefs.Save();
		// Change language
		switch(lxml.langChoice)
		{
		// Only index 2 is drawn bold. The material comes from the same font asset, so the renderer
		// draws with that font's glyph texture.
		case 0:
			LText.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			LText.GetComponent<MeshRenderer>().material = lxml.ENG.material;
			LText.GetComponent<TextMesh>().font = lxml.ENG;
			break;
		case 1:
			LText.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			LText.GetComponent<MeshRenderer>().material = lxml.POR.material;
			LText.GetComponent<TextMesh>().font = lxml.POR;
			break;
		case 2:
			LText.GetComponent<TextMesh>().fontStyle = FontStyle.Bold;
			LText.GetComponent<MeshRenderer>().material = lxml.RUS.material;
			LText.GetComponent<TextMesh>().font = lxml.RUS;
			break;
		case 3:
			LText.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
			LText.GetComponent<MeshRenderer>().material = lxml.CHI.material;
			LText.GetComponent<TextMesh>().font = lxml.CHI;
			break;
		}
		// language text
		string tVal;
		lxml.languages[lxml.langChoice].TryGetValue("langText", out tVal);
		LText.GetComponent<TextMesh>().text = tVal;
		// Language size
		lxml.languages[lxml.langChoice].TryGetValue("langSize", out tVal);
		// If langSize is absent, TryGetValue leaves tVal null and Convert.ToInt32 returns 0.
		LText.GetComponent<TextMesh>().fontSize = Convert.ToInt32(tVal);
		// Language X
		lxml.languages[lxml.langChoice].TryGetValue("langX", out tVal);
		// The langX text is parsed with invariant culture, so the XML must use a dot, as in 1.5.
		// It replaces only the y component of the local position; x and z are kept.
		LText.transform.localPosition = new Vector3(LText.transform.localPosition.x, float.Parse(tVal, System.Globalization.CultureInfo.InvariantCulture.NumberFormat), LText.transform.localPosition.z);	

		// Team -> Credits -> Back -> Quit
		BtnTTeam.GetComponent<iTeam>().Start();
		// These components' Start is public and is called directly here, so it runs again after
		// every language change and not only when Unity starts them.
		BtnTCredits.GetComponent<iCredits>().Start();
		BtnTBack.GetComponent<iBack>().Start();
		BtnTQuit.GetComponent<iQuit>().Start();

		// Enable btn
		this.gameObject.collider2D.enabled = true;
		// Change btn sprite
		spriteRender.sprite = BtnNormal;
		// Wait
		yield return null;
	}
}
