/*
 * Steps the shared language index in LoadXmlData one place forward when this sprite button is
 * tapped, mirroring the back button. A tap locks the collider, shows the pressed sprite and may
 * play the click, then a coroutine does the work after 0.2 s. It wraps and stores the index in
 * PlayerPrefs, sets LText's font, style, text, size and y position from the new language, and
 * reruns the four menu label components before unlocking the button.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class RightLang : MonoBehaviour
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
	/// Found once in Start; this component's langChoice is the single index that all language and
	/// team buttons read and change.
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
		// The collider stays disabled until the end of the coroutine, so repeated taps during the
		// delay cannot advance the language twice.
		StartCoroutine(coroutineBtnPress());
	}

	/// <summary>
	/// Going forward wraps: index 3 becomes 0 and index 1 becomes 2, keeping langChoice inside the
	/// four entries of lxml.languages.
	/// </summary>
	IEnumerator coroutineBtnPress()
	{
		// DEF: wait till changing sprite to avoid fake tap
		yield return new WaitForSeconds(0.2f);
		// Choice next language
		if(lxml.langChoice<3)
		{	lxml.langChoice++;	}
		else
		{	lxml.langChoice = 0;	}
		// Save language to playerprefs
		PlayerPrefs.SetInt("KickItUpLang", lxml.langChoice);
		PlayerPrefs.Save();
		// Change language
		switch(lxml.langChoice)
		{
		// Only index 2 uses the bold style. Each case takes its material from the font asset it
		// assigns, so the glyph texture matches the font.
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
		// A missing langSize key leaves tVal null, which Convert.ToInt32 turns into 0.
		LText.GetComponent<TextMesh>().fontSize = Convert.ToInt32(tVal);
		// Language X
		lxml.languages[lxml.langChoice].TryGetValue("langX", out tVal);
		// The value is parsed with invariant culture regardless of device locale, so it needs a
		// dot decimal. Only y changes; x and z are kept from the current local position.
		LText.transform.localPosition = new Vector3(LText.transform.localPosition.x, float.Parse(tVal, System.Globalization.CultureInfo.InvariantCulture.NumberFormat), LText.transform.localPosition.z);	

		// Team -> Credits -> Back -> Quit
		BtnTTeam.GetComponent<iTeam>().Start();
		// Start on these label components is called directly, so their setup runs again with the
		// new langChoice already stored.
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
