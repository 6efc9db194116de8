/*
 * Loads all localized menu text from an XML text asset into one string dictionary per language and
 * holds the current language and team indexes for the menu buttons. It also drives start-up. Start
 * reads the saved high score, creates the ad and fills languages through GetLevel, then LoadLang
 * starts a coroutine that restores the saved indexes, waits two seconds and loads the "main"
 * level. The object survives level loads so other scripts keep finding it. When the interstitial
 * closes or fails to load, music resumes if enabled and the game or tutorial level loads,
 * depending on whether a high score exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;

/// <summary>
/// RequireComponent makes Unity add AdMobPlugin to this object, so GetComponent in Start always
/// finds one.
/// </summary>
[RequireComponent(typeof(AdMobPlugin))]
public class LoadXmlData : MonoBehaviour
{
	private const string INTERSTITIAL_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	/// <summary>
	/// Shared indexes used by the menu buttons. langChoice selects an entry of languages and, in
	/// the buttons' switch, a font (0 ENG, 1 POR, 2 RUS, 3 CHI); teamChoice selects one of 24
	/// country keys.
	/// </summary>
	public int langChoice=0, teamChoice=0;
	public Font ENG, POR, RUS, CHI;
	public AdMobPlugin admob;
	
	private int numberHScore;
	private GameObject musicOff;
	public TextAsset GameAsset;
	/// <summary>
	/// Holds one dictionary per language element, in document order, so the XML must list languages
	/// in the order of the font indexes. The keys are the names the button scripts look up.
	/// </summary>
	public List<Dictionary<string,string>> languages = new List<Dictionary<string,string>>();
	/// <summary>
	/// Scratch reference to the dictionary being filled. Each language element gets a new instance,
	/// so the entries in languages never share a dictionary.
	/// </summary>
	private Dictionary<string,string> obj;

	/// <summary>
	/// DontDestroyOnLoad runs at the end of Start, long before the coroutine's two-second wait
	/// ends, so this object and its dictionaries are carried into the main level.
	/// </summary>
	void Start()
	{
		// Score
		numberHScore = PlayerPrefs.GetInt("KickItUpHightScore", 0);
		// Music obj
		musicOff = GameObject.Find("Music");
		// Add admob 
		admob = GetComponent<AdMobPlugin>();
		// The ad request is made before the XML is read. The interstitial handlers below perform
		// the final level change.
		admob.CreateBanner(string.Empty, AdMobPlugin.AdSize.SmartBanner, true, INTERSTITIAL_ID, false);
		// Get game info - levels
		GetLevel();
		// Load language/level info
		LoadLang();
		// Dont destroy this class on next load level
		DontDestroyOnLoad(this.gameObject);
	}
	
	/// <summary>
	/// This only starts LevelStartInfo. Calling it again starts another two-second wait and a
	/// second load of the main level.
	/// </summary>
	public void LoadLang()
	{
		// Level start info
		StartCoroutine(LevelStartInfo(langChoice));
	}
	
	// http://msdn.microsoft.com/pt-br/library/system.xml.xmlnodelist.aspx
	public void GetLevel()
	{
		// The whole asset text is parsed at once; malformed XML throws from LoadXml before any
		// language is added.
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(GameAsset.text);
		// GetElementsByTagName searches the entire tree, so a language element at any depth
		// becomes an entry.
		XmlNodeList nodeList = xmlDoc.GetElementsByTagName("language");
		
		foreach (XmlNode node in nodeList)
		{
			XmlNodeList childNodes = node.ChildNodes;
			// Only direct children are read. Elements named name, tutorial, ui and country are
			// mapped; other elements, text nodes and name values not listed in the switches are
			// skipped.
			obj = new Dictionary<string, string>();
			
			foreach (XmlNode childNode in childNodes)
			{	
				// Language text
				if (childNode.Name == "name")
				{
					// Each mapped child must carry a name attribute, because Attributes["name"] is
					// dereferenced directly. Dictionary.Add throws on a repeated key, so each name
					// may appear only once per language. These three get the short keys langText,
					// langSize and langX read by the language buttons.
					switch (childNode.Attributes["name"].Value)
					{
					case "Lang":
						obj.Add("langText", childNode.InnerText);
						break;
					case "Lang Size":
						obj.Add("langSize", childNode.InnerText);
						break;
					case "Lang X":
						obj.Add("langX", childNode.InnerText);
						break;
						
					}
				}
				
				// Tutorial text
				if (childNode.Name == "tutorial")
				{
					// Tutorial entries are stored under the renamed keys tutorialText,
					// tutorialSize and tutorialX.
					switch (childNode.Attributes["name"].Value)
					{
					case "Text":
						obj.Add("tutorialText", childNode.InnerText);
						break;
					case "Text Size":
						obj.Add("tutorialSize", childNode.InnerText);
						break;
					case "Text X":
						obj.Add("tutorialX", childNode.InnerText);
						break;
					}
				}
				
				// Main menu 
				if (childNode.Name == "ui")
				{
					// UI entries keep the attribute value as the key. A label's text, size and
					// position are separate keys, for example Start, Start Size and Start X.
					switch (childNode.Attributes["name"].Value)
					{
					case "Start":
						obj.Add("Start", childNode.InnerText);
						break;
					case "Options":
						obj.Add("Options", childNode.InnerText);
						break;
					case "Best score":
						obj.Add("Best score", childNode.InnerText);
						break;
					case "Team selection":
						obj.Add("Team selection", childNode.InnerText);
						break;
					case "Ok":
						obj.Add("Ok", childNode.InnerText);
						break;
					case "Back":
						obj.Add("Back", childNode.InnerText);
						break;
					case "Quit":
						obj.Add("Quit", childNode.InnerText);
						break;
					case "Credits":
						obj.Add("Credits", childNode.InnerText);
						break;
					case "Language":
						obj.Add("Language", childNode.InnerText);
						break;
					case "Kick Ups":
						obj.Add("Kick Ups", childNode.InnerText);
						break;
					case "Share on Facebook":
						obj.Add("Share on Facebook", childNode.InnerText);
						break;
					case "Score":
						obj.Add("Score", childNode.InnerText);
						break;
					case "Menu":
						obj.Add("Menu", childNode.InnerText);
						break;
						
					case "Menu Size":
						obj.Add("Menu Size", childNode.InnerText);
						break;
					case "Menu X":
						obj.Add("Menu X", childNode.InnerText);
						break;
					case "Play Again":
						obj.Add("Play Again", childNode.InnerText);
						break;
					case "Game Over":
						obj.Add("Game Over", childNode.InnerText);
						break;
						
					case "Start Size":
						obj.Add("Start Size", childNode.InnerText);
						break;
					case "Options Size":
						obj.Add("Options Size", childNode.InnerText);
						break;
					case "Best score Size":
						obj.Add("Best score Size", childNode.InnerText);
						break;
					case "Team selection Size":
						obj.Add("Team selection Size", childNode.InnerText);
						break;
					case "Ok Size":
						obj.Add("Ok Size", childNode.InnerText);
						break;
					case "Back Size":
						obj.Add("Back Size", childNode.InnerText);
						break;
					case "Quit Size":
						obj.Add("Quit Size", childNode.InnerText);
						break;
					case "Credits Size":
						obj.Add("Credits Size", childNode.InnerText);
						break;
					case "Language Size":
						obj.Add("Language Size", childNode.InnerText);
						break;
					case "Kick Ups Size":
						obj.Add("Kick Ups Size", childNode.InnerText);
						break;
					case "Share on Facebook Size":
						obj.Add("Share on Facebook Size", childNode.InnerText);
						break;
					case "Score Size":
						obj.Add("Score Size", childNode.InnerText);
						break;
					case "Play Again Size":
						obj.Add("Play Again Size", childNode.InnerText);
						break;
					case "Game Over Size":
						obj.Add("Game Over Size", childNode.InnerText);
						break;

					case "Start X":
						obj.Add("Start X", childNode.InnerText);
						break;
					case "Options X":
						obj.Add("Options X", childNode.InnerText);
						break;
					case "Best score X":
						obj.Add("Best score X", childNode.InnerText);
						break;
					case "Team selection X":
						obj.Add("Team selection X", childNode.InnerText);
						break;
					case "Ok X":
						obj.Add("Ok X", childNode.InnerText);
						break;
					case "Back X":
						obj.Add("Back X", childNode.InnerText);
						break;
					case "Quit X":
						obj.Add("Quit X", childNode.InnerText);
						break;
					case "Credits X":
						obj.Add("Credits X", childNode.InnerText);
						break;
					case "Language X":
						obj.Add("Language X", childNode.InnerText);
						break;
					case "Kick Ups X":
						obj.Add("Kick Ups X", childNode.InnerText);
						break;
					case "Share on Facebook X":
						obj.Add("Share on Facebook X", childNode.InnerText);
						break;
					case "Score X":
						obj.Add("Score X", childNode.InnerText);
						break;
					case "Play Again X":
						obj.Add("Play Again X", childNode.InnerText);
						break;
					case "Game Over X":
						obj.Add("Game Over X", childNode.InnerText);
						break;

					}
				}

				// Team selection
				if (childNode.Name == "country")
				{
					// Country keys are the English names the team button switches on, plus Country
					// Size and Country X, which are shared by every team.
					switch (childNode.Attributes["name"].Value)
					{
					case "Argentina":
						obj.Add("Argentina", childNode.InnerText);
						break;
					case "Australia":
						obj.Add("Australia", childNode.InnerText);
						break;
					case "Brazil":
						obj.Add("Brazil", childNode.InnerText);
						break;
					case "Cameroon":
						obj.Add("Cameroon", childNode.InnerText);
						break;
					case "Chile":
						obj.Add("Chile", childNode.InnerText);
						break;
					case "China":
						obj.Add("China", childNode.InnerText);
						break;
					case "Colombia":
						obj.Add("Colombia", childNode.InnerText);
						break;
					case "England":
						obj.Add("England", childNode.InnerText);
						break;
					case "France":
						obj.Add("France", childNode.InnerText);
						break;
					case "Germany":
						obj.Add("Germany", childNode.InnerText);
						break;
					case "Ghana":
						obj.Add("Ghana", childNode.InnerText);
						break;
					case "Italy":
						obj.Add("Italy", childNode.InnerText);
						break;
					case "Japan":
						obj.Add("Japan", childNode.InnerText);
						break;
					case "Mexico":
						obj.Add("Mexico", childNode.InnerText);
						break;
					case "Netherlands":
						obj.Add("Netherlands", childNode.InnerText);
						break;
					case "Nigeria":
						obj.Add("Nigeria", childNode.InnerText);
						break;
					case "Portugal":
						obj.Add("Portugal", childNode.InnerText);
						break;
					case "Russia":
						obj.Add("Russia", childNode.InnerText);
						break;
					case "South Africa":
						obj.Add("South Africa", childNode.InnerText);
						break;
					case "South Korea":
						obj.Add("South Korea", childNode.InnerText);
						break;
					case "Spain":
						obj.Add("Spain", childNode.InnerText);
						break;
					case "Sweden":
						obj.Add("Sweden", childNode.InnerText);
						break;
					case "United States":
						obj.Add("United States", childNode.InnerText);
						break;
					case "Uruguay":
						obj.Add("Uruguay", childNode.InnerText);
						break;
					case "Country Size":
						obj.Add("Country Size", childNode.InnerText);
						break;
					case "Country X":
						obj.Add("Country X", childNode.InnerText);
						break;
					}
				}
				
			}
			// Convert language
			languages.Add(obj);
		}
	}
	
	/// <summary>
	/// Overwrites both indexes with the saved values, or 0 when nothing is saved, before the
	/// two-second wait and the load of main.
	/// </summary>
	IEnumerator LevelStartInfo(int lang)
	{
		// Load lang
		langChoice = PlayerPrefs.GetInt("KickItUpLang", 0);
		teamChoice = PlayerPrefs.GetInt("KickItUpTeam1", 0);
		
		// Wait to be able display corret infos
		yield return new WaitForSeconds(2);
		Debug.Log("1");
		// Load menu
		Application.LoadLevel("main");
		// Wait
		yield return 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Handlers are added in OnEnable and the same ones removed in OnDisable, so the static events
	/// stop calling this component while it is disabled or destroyed.
	/// </summary>
	void OnEnable() {
		// Listen for AdMob interstitial events
		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
		AdMobPlugin.InterstitialClosed += HandleInterstitialClosed;
		AdMobPlugin.InterstitialFailedToLoad += HandleInterstitialFailedToLoad;
	}
	
	void OnDisable() {
		// Unhook events
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
		AdMobPlugin.InterstitialClosed -= HandleInterstitialClosed;
		AdMobPlugin.InterstitialFailedToLoad -= HandleInterstitialFailedToLoad;
	}
	
	// Called when an ad request loaded an interstitial and displays it.
	void HandleInterstitialLoaded() {
		// The interstitial is shown as soon as it finishes loading.
		admob.ShowInterstitial();
	}
	
	// Called when movie completed or closed
	void HandleInterstitialClosed() {
		// Play music if its on
		if(musicOff.GetComponent<Music>().audioOff==false)
		{	GetComponent<AudioSource>().Play();	}
		// A closed ad resumes this object's AudioSource unless the Music object has audio off,
		// then moves on to the next level.
		StartCoroutine(coroutineBtnPress());
	}
	
	// Called when an ad request failed to load.
	void HandleInterstitialFailedToLoad() {
		// Play music if its on
		if(musicOff.GetComponent<Music>().audioOff==false)
		{	GetComponent<AudioSource>().Play();	}
		// A failed load takes the same path as a closed ad, so start-up continues without an ad.
		StartCoroutine(coroutineBtnPress());
	}
	
	// User clicked to open game
	IEnumerator coroutineBtnPress()
	{
		// The score is re-read here rather than taken from Start. A stored value of 0, or none,
		// loads tutorial; a value of 12, for example, loads game.
		numberHScore = PlayerPrefs.GetInt("KickItUpHightScore", 0);
		// Start tutorial if player neve played
		if(numberHScore>0)
		{	Application.LoadLevel("game");	}
		else
		{	Application.LoadLevel("tutorial");	}
		// Wait
		yield return null;
	}
}
