/*
 * Steps the chosen team forward on each tap and refreshes the team name label. After a 0.2 second
 * delay the coroutine advances LoadXmlData's teamChoice and saves it. It then sets the label font
 * for langChoice and looks up the localized name and layout values. Finally it calls
 * ChangeTeam.Change so the team and flag sprites follow the new index. The collider stays off
 * until all of this finishes, so taps cannot overlap.
 */
using UnityEngine;
using System.Collections;

public class RightTeam : MonoBehaviour {
	public Sprite BtnNormal;
	public Sprite BtnPress;
	public AudioClip BtnClick;
	
	private SpriteRenderer spriteRender;
	public GameObject LText;
	private GameObject musicOff;
	public GameObject TeamManager;
	
	private LoadXmlData lxml;
	
	void Start () {
		spriteRender = gameObject.GetComponent<SpriteRenderer>();	
		musicOff = GameObject.Find("Music");
		lxml = GameObject.Find("international").GetComponent<LoadXmlData>();
	}
	
	void OnMouseDown(){
		gameObject.collider2D.enabled = false;
		spriteRender.sprite = BtnPress;
		if(!musicOff.GetComponent<Music>().audioOff) {AudioSource.PlayClipAtPoint(BtnClick, Vector3.zero);}
		StartCoroutine(coroutineBtnPress());	
	}
	
	IEnumerator coroutineBtnPress(){
		yield return new WaitForSeconds(0.2f);
		// Wraps over 24 teams, 0 to 23: 22 becomes 23, and 23 becomes 0.
		if(lxml.teamChoice <= 22){
			lxml.teamChoice ++;
		} else {
			lxml.teamChoice = 0;
		}
		PlayerPrefs.SetInt("KickItUpTeam1", lxml.teamChoice);
		// Save writes the preference to disk now rather than waiting for a normal quit.
		PlayerPrefs.Save();
		// Each language index from 0 to 3 has its own font and material, and only index 2 uses
		// bold. Any other index leaves the label's font as it was.
		switch(lxml.langChoice){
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
		string teamS=string.Empty;
		// teamS is the lookup key into the language dictionary, not the text shown. An index
		// outside 0 to 23 leaves it empty.
		switch(lxml.teamChoice){
		case 0:
			teamS = "Argentina";
			break;
		case 1:
			teamS = "Australia";
			break;
		case 2:
			teamS = "Brazil";
			break;
		case 3:
			teamS = "Cameroon";
			break;
		case 4:
			teamS = "Chile";
			break;
		case 5:
			teamS = "China";
			break;
		case 6:
			teamS = "Colombia";
			break;
		case 7:
			teamS = "England";
			break;
		case 8:
			teamS = "France";
			break;
		case 9:
			teamS = "Germany";
			break;
		case 10:
			teamS = "Ghana";
			break;
		case 11:
			teamS = "Italy";
			break;
		case 12:
			teamS = "Japan";
			break;
		case 13:
			teamS = "Mexico";
			break;
		case 14:
			teamS = "Netherlands";
			break;
		case 15:
			teamS = "Nigeria";
			break;
		case 16:
			teamS = "Portugal";
			break;
		case 17:
			teamS = "Russia";
			break;
		case 18:
			teamS = "South Africa";
			break;
		case 19:
			teamS = "South Korea";
			break;
		case 20:
			teamS = "Spain";
			break;
		case 21:
			teamS = "Sweden";
			break;
		case 22:
			teamS = "United States";
			break;
		case 23:
			teamS = "Uruguay";
			break;
		}
		string look;
		lxml.languages[lxml.langChoice].TryGetValue(teamS, out look);
		LText.GetComponent<TextMesh>().text = look;
		lxml.languages[lxml.langChoice].TryGetValue("Country Size", out look);
		LText.GetComponent<TextMesh>().fontSize = System.Convert.ToInt32(look);
		// Convert.ToInt32 reads the size with the current culture. "Country X" is parsed with the
		// invariant culture, so "1.5" means 1.5 on any device locale. It sets the label's y
		// position and keeps x and z.
		lxml.languages[lxml.langChoice].TryGetValue("Country X", out look);
		LText.transform.localPosition = new Vector3(LText.transform.localPosition.x,float.Parse(look,System.Globalization.CultureInfo.InvariantCulture.NumberFormat),LText.transform.localPosition.z);
		TeamManager.GetComponent<ChangeTeam>().Change();
		gameObject.collider2D.enabled = true;
		spriteRender.sprite = BtnNormal;
		yield return null;
	}
}
