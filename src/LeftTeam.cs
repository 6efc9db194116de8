/*
 * Steps the shared team index in LoadXmlData one place back on each tap and shows the chosen
 * country's name in the current language. Press handling matches the language buttons: the
 * collider is locked, the pressed sprite shown and the click played if audio is on. A coroutine
 * then waits 0.2 s, wraps and saves the index, picks the font for lxml.langChoice and reads the
 * country label, size and position from that language's dictionary. It calls ChangeTeam.Change on
 * TeamManager before unlocking the button.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class LeftTeam : MonoBehaviour
{

	public Sprite BtnNormal;
	public Sprite BtnPress;
	public AudioClip BtnClick;
	public GameObject LText;
	public GameObject TeamManager;
	
	private SpriteRenderer spriteRender;
	private GameObject musicOff;
	/// <summary>
	/// Shared with the language buttons; teamChoice and langChoice both live on this one component.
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
		StartCoroutine(coroutineBtnPress());
	}

	/// <summary>
	/// There are 24 teams with indexes 0..23. Going back from 0 wraps to 23 (Uruguay), and from 5
	/// it gives 4 (Chile).
	/// </summary>
	IEnumerator coroutineBtnPress()
	{
		// DEF: wait till changing sprite to avoid fake tap
		yield return new WaitForSeconds(0.2f);
		// Choice previous team
		if(lxml.teamChoice>0)
		{	lxml.teamChoice--;	}
		else
		{	lxml.teamChoice = 23;	}
		// Save team to playerprefs
		PlayerPrefs.SetInt("KickItUpTeam1", lxml.teamChoice);
		// The team uses its own PlayerPrefs key, separate from the language key. The value is
		// flushed before the label and the team change.
		PlayerPrefs.Save();
		// DEF: Get changed language settings to get team name
		// Change country name font
		switch(lxml.langChoice)
		{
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
		// DEF: Change country name
		string tVal, teamS=string.Empty;
		// The English name serves only as a dictionary key and must match a country element's name
		// attribute, which LoadXmlData stores unchanged. For example, index 7 gives the key
		// England, and the shown text is that language's entry.
		switch(lxml.teamChoice)
		{
		case 0:
			teamS="Argentina";
			break;
		case 1:
			teamS="Australia";
			break;
		case 2:
			teamS="Brazil";
			break;
		case 3:
			teamS="Cameroon";
			break;
		case 4:
			teamS="Chile";
			break;
		case 5:
			teamS="China";
			break;
		case 6:
			teamS="Colombia";
			break;
		case 7:
			teamS="England";
			break;
		case 8:
			teamS="France";
			break;
		case 9:
			teamS="Germany";
			break;
		case 10:
			teamS="Ghana";
			break;
		case 11:
			teamS="Italy";
			break;
		case 12:
			teamS="Japan";
			break;
		case 13:
			teamS="Mexico";
			break;
		case 14:
			teamS="Netherlands";
			break;
		case 15:
			teamS="Nigeria";
			break;
		case 16:
			teamS="Portugal";
			break;
		case 17:
			teamS="Russia";
			break;
		case 18:
			teamS="South Africa";
			break;
		case 19:
			teamS="South Korea";
			break;
		case 20:
			teamS="Spain";
			break;
		case 21:
			teamS="Sweden";
			break;
		case 22:
			teamS="United States";
			break;
		case 23:
			teamS="Uruguay";
			break;
		}
		// TryGetValue sets tVal to null when the current language has no entry for this key.
		lxml.languages[lxml.langChoice].TryGetValue(teamS, out tVal);
		LText.GetComponent<TextMesh>().text = tVal;
		// Country size
		lxml.languages[lxml.langChoice].TryGetValue("Country Size", out tVal);
		// Country Size and Country X are per-language values shared by every team, so the label's
		// size and y position depend on the language, not on the team.
		LText.GetComponent<TextMesh>().fontSize = Convert.ToInt32(tVal);	
		// Country X
		lxml.languages[lxml.langChoice].TryGetValue("Country X", out tVal);
		// The value is parsed with invariant culture, so the XML needs a dot decimal separator.
		// Only the y component is replaced, and the team switch follows after the label is
		// updated.
		LText.transform.localPosition = new Vector3(LText.transform.localPosition.x, float.Parse(tVal, System.Globalization.CultureInfo.InvariantCulture.NumberFormat), LText.transform.localPosition.z);	

		// DEF: Change to new team
		TeamManager.GetComponent<ChangeTeam>().Change();

		// Enable btn
		this.gameObject.collider2D.enabled = true;
		// Change btn sprite
		spriteRender.sprite = BtnNormal;
		// Wait
		yield return null;
	}
}
