// The scenes that src/'s code loads by name, built as the engine would build them from the editor's scene
// files, with the inspector values that each script needs, and the resources that the code loads. There is
// no art: sprites, sounds and fonts are blank placeholders that only have names.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	/// <summary>In the order of LeftTeam and RightTeam.</summary>
	public static readonly string[] Teams = { "Argentina", "Australia", "Brazil", "Cameroon", "Chile", "China",
		"Colombia", "England", "France", "Germany", "Ghana", "Italy", "Japan", "Mexico", "Netherlands", "Nigeria",
		"Portugal", "Russia", "South Africa", "South Korea", "Spain", "Sweden", "United States", "Uruguay" };

	public static void Register()
	{
		Engine.scenes["boot"] = Boot;
		Engine.scenes["main"] = MainMenu;
		Engine.scenes["options"] = Options;
		Engine.scenes["team"] = Team;
		Engine.scenes["credits"] = Credits;
		Engine.scenes["tutorial"] = Tutorial;
		Engine.scenes["game"] = Game;
		Engine.scenes["gameover"] = GameOverScene;
		// Each popup is named by its own text. Resources.Add takes the object out of the scene and
		// keeps it as a prefab under that text, so its clones appear as, say, "Perfect(Clone)".
		foreach (var popup in new[] { "Poor", "Nice", "Perfect", "Amazing", "Incredible", "5", "10", "15", "100", "1000" })
		{
			var prefab = Thing(popup, 0, 0, popup);
			prefab.AddComponent<DeleteObject>();
			Resources.Add(popup, prefab);
		}
		foreach (var team in Teams)
		{
			// The tests read these names back: the kit sprite ends in "-01" and the flag's starts
			// with "flag ", as in "Uruguay-01" and "flag Uruguay".
			Resources.Add("Team/" + team + "/" + team + "-01", new Sprite { name = team + "-01" });
			Resources.Add("Flags/" + team, new Sprite { name = "flag " + team });
			var animations = new RuntimeAnimatorController { name = team };
			foreach (var part in new[] { "head", "shoulder", "knee", "foot" })
				animations.clipEnds[part] = new AnimationEvent { functionName = "a" + char.ToUpper(part[0]) + part.Substring(1), time = 0.5f };
			Resources.Add("Animations/" + team + "/" + team, animations);
		}
		// The credits test expects its "By-Code" object to show this sprite.
		Resources.Add("_5", new Sprite { name = "_5" });
	}

	// The boot scene: the two named objects that live on through every scene, and the logo.
	static void Boot()
	{
		AddCamera();
		var international = new GameObject("international");
		// Tapping Start makes the test expect "sound whistle".
		international.AddComponent<AudioSource>().clip = new AudioClip { name = "whistle" };
		var xml = international.AddComponent<LoadXmlData>();
		// File.ReadAllText throws if language.xml is not in the program's folder, so the boot
		// scene cannot be built without it.
		xml.GameAsset = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "language.xml")));
		xml.ENG = MakeFont("ENG");
		xml.POR = MakeFont("POR");
		xml.RUS = MakeFont("RUS");
		xml.CHI = MakeFont("CHI");
		var music = new GameObject("Music");
		var source = music.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = "main" };
		source.loop = true;
		var tunes = music.AddComponent<Music>();
		// This is the very clip already on the looping source, not a second one.
		tunes.audioMain = source.clip;
		tunes.audioGameOver = new AudioClip { name = "gameover" };
		// The logo is a button centred on the camera at y 5.68, and a tap on it ends the boot wait
		// early.
		Btn<ButtonLogo>("Logo", 0, 5.68f).gameObject.AddComponent<Logo>();
	}

	static void MainMenu()
	{
		AddCamera();
		var start = Btn<ButtonStart>("Start", 0, 6);
		start.enabled = false;
		// Btn filled the sprite and click fields of ButtonStart only, so ButtonAcept gets them
		// here. Both scripts start disabled.
		Inspect(start.gameObject.AddComponent<ButtonAcept>()).enabled = false;
		start.gameObject.AddComponent<ChangeButton2>();
		Label<iStart>("StartText", 0);
		Btn<ButtonOptions>("Options", 0, 4.6f);
		Label<iOptions>("OptionsText", 0);
		Label<iBestScore>("BestScoreText", 0);
		Text("BestScore", 0, 2.4f, "").gameObject.AddComponent<BestScore>();
		Btn<ButtonMusic>("Sound", 2.4f, 10.6f);
	}

	static void Options()
	{
		AddCamera();
		var lang = Label<iLang>("LangText", 0).gameObject;
		Btn<ButtonTeam>("Team", 0, 6.6f);
		var team = Label<iTeam>("TeamText", 0).gameObject;
		Btn<ButtonCredits>("Credits", 0, 5.2f);
		var credits = Label<iCredits>("CreditsText", 0).gameObject;
		Btn<ButtonExit>("Quit", 0, 3.8f);
		var quit = Label<iQuit>("QuitText", 0).gameObject;
		Btn<ButtonQuit>("Back", 0, 1.4f);
		var back = Label<iBack>("BackText", 0).gameObject;
		var left = Btn<LeftLang>("LangLeft", -2.4f, 8);
		// Both arrows hold the same five labels, so either one can relabel them all.
		left.LText = lang; left.BtnTTeam = team; left.BtnTCredits = credits; left.BtnTBack = back; left.BtnTQuit = quit;
		var right = Btn<RightLang>("LangRight", 2.4f, 8);
		right.LText = lang; right.BtnTTeam = team; right.BtnTCredits = credits; right.BtnTBack = back; right.BtnTQuit = quit;
	}

	static void Team()
	{
		AddCamera();
		var manager = new GameObject("TeamManager");
		var change = manager.AddComponent<ChangeTeam>();
		change.TeamGO = Thing("Kit", 0, 4.6f, "kit");
		change.FlagGO = Thing("Flag", 0, 9.6f, "flag");
		// This is a copy, so a change to ChangeTeam's array never reaches Teams or the character's
		// list.
		change.Team = (string[])Teams.Clone();
		var country = Label<iTeamSelection>("Country", 0);
		country.TeamManager = manager;
		var left = Btn<LeftTeam>("TeamLeft", -2.4f, 8);
		left.LText = country.gameObject; left.TeamManager = manager;
		var right = Btn<RightTeam>("TeamRight", 2.4f, 8);
		right.LText = country.gameObject; right.TeamManager = manager;
		Btn<ButtonOk>("Ok", 0, 2.6f);
		Label<iOk>("OkText", 0);
		Btn<ButtonAcept>("Back", 0, 1.4f);
		Label<iBack>("BackText", 0);
	}

	static void Credits()
	{
		AddCamera();
		new GameObject("Credits").AddComponent<NewBehaviourScript>();
		Btn<ButtonAcept>("Back", 0, 1.4f);
		Label<iBack>("BackText", 0);
	}

	static void Tutorial()
	{
		AddCamera();
		Label<iTutorial>("TutorialText", 0);
		Btn<ButtonOk>("Ok", 0, 2.6f);
		Label<iOk>("OkText", 0);
	}

	static void Game()
	{
		AddCamera();
		// The pause dialog comes before the game manager, so that its Update hands on a state change
		// before the game manager acts on it.
		var dialog = Thing("Pause", 0, 4.6f, "pause");
		var pause = dialog.AddComponent<DlgPause>();
		pause.BQuit = Btn<ButtonQuit>("PauseQuit", 0, 3.8f).gameObject;
		pause.TQuit = Label<iQuit>("PauseQuitText", 0).gameObject;
		var back = Btn<ButtonBack>("PauseBack", 0, 1.4f);
		pause.BBack = back.gameObject;
		pause.TBack = Label<iBack>("PauseBackText", 0).gameObject;
		pause.BMusic = Btn<ButtonMusic>("PauseSound", 0, 6).gameObject;
		// The collider is added before the loop below, so the dialog's own tap area is switched
		// off with the rest.
		dialog.AddComponent<BoxCollider2D>().isTrigger = true;
		foreach (var hidden in new[] { dialog, pause.BQuit, pause.TQuit, pause.BBack, pause.TBack, pause.BMusic })
		{
			hidden.renderer.enabled = false;
			// Only the dialog and the buttons have colliders; labels do not.
			if (hidden.collider2D != null)
				hidden.collider2D.enabled = false;
		}

		// The whole screen is the tap area.
		var gm = Thing("GameManager", 0, 5.68f, null);
		var area = gm.AddComponent<BoxCollider2D>();
		area.isTrigger = true;
		// A 40 by 40 box around y 5.68 still covers the view at an orthographicSize of 11.36,
		// which is 22.72 units high.
		area.size = new Vector2(40, 40);
		gm.AddComponent<AudioSource>();
		var manager = gm.AddComponent<GameManager>();
		pause.gameManager = back.gameManager = gm;
		back.screenPause = dialog;
		// Clips kick1 to kick5 fill slots 0 to 4.
		for (int i = 0; i < 5; i++)
			manager.kickAudio[i] = new AudioClip { name = "kick" + (i + 1) };

		var character = Thing("Character", 0, 4, "character");
		character.AddComponent<Animator>();
		character.AddComponent<AudioSource>().clip = new AudioClip { name = "touch" };
		var player = character.AddComponent<Character>();
		player.gameManager = gm;
		// This is the same order as ChangeTeam.Team, so one saved team index names the same team
		// on both screens.
		player.TeamAnimator = (string[])Teams.Clone();
		manager.mainCharacter = character;
		// The body parts' boxes have their tops at the heights of GameManager's timeLine.
		string[] parts = { "Head", "Shoulder", "Knee", "Foot" };
		float[] heights = { 6.5f, 4.3f, 2.6f, 2 };
		for (int i = 0; i < 4; i++)
		{
			// A box is 1 unit high by default, so centring it half a unit down puts its top at the
			// given height. The head box spans 5.5 to 6.5.
			manager.character[i] = Thing(parts[i], 0, heights[i] - 0.5f, null);
			manager.character[i].AddComponent<BoxCollider2D>();
		}

		var ball = Thing("Ball", 0, 2.4f, "ball");
		ball.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		ball.AddComponent<Rigidbody2D>();
		var rotate = ball.AddComponent<BallRandomRotate>();
		rotate.gameManager = gm;
		rotate.pause = true;
		manager.mainBall = ball;
		manager.mainBallCircle = Thing("Ring", 0, 2, "ring");
		manager.groundWall = Thing("GroundWall", 0, 0, null);
		// The side walls stand 2.6 apart around x 0. At 12 high around y 5, they reach from -1 to
		// 11.
		manager.leftWall = Thing("LeftWall", -1.3f, 5, null);
		manager.rightWall = Thing("RightWall", 1.3f, 5, null);
		manager.groundWall.AddComponent<BoxCollider2D>().size = new Vector2(8, 0.2f);
		manager.leftWall.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 12);
		manager.rightWall.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 12);

		Label<iScore>("ScoreText", -2.2f);
		manager.nScore = Text("Score", -2.2f, 10, "0");
		// The game test expects this to give the score's MeshRenderer a sortingOrder of 5.
		manager.nScore.gameObject.AddComponent<SortingLayer>().sortingLayer = 5;
		Label<iKick>("KickText", 0);
		manager.nKick = Text("Kicks", 0, 10, "0");
		var menu = Btn<ButtonMenu>("Menu", 2.2f, 10.6f);
		menu.screenPause = dialog;
		menu.gameManager = gm;
		Label<iMenu>("MenuText", 2.2f);
	}

	static void GameOverScene()
	{
		AddCamera();
		Label<iGameOver>("GameOverText", 0);
		var last = new GameObject("GameOver").AddComponent<GameOver>();
		Label<iScore>("ScoreText", -2.2f);
		last.nScore = Text("LastScore", -2.2f, 10, "");
		Label<iKick>("KickText", 0);
		last.nKick = Text("LastKicks", 0, 10, "");
		Text("Score", 0, 7.6f, "").gameObject.AddComponent<Score>();
		Btn<ButtonStart>("PlayAgain", 0, 5);
		Label<iPlayAgain>("PlayAgainText", 0);
		Btn<Button>("Share", 0, 3.6f);
		Label<iShare>("ShareText", 0);
		// This is the same script as the options Back button, which leads to main.
		Btn<ButtonQuit>("Menu", 2.2f, 10.6f);
		Label<iMenu>("MenuText", 2.2f);
	}

	static GameObject Thing(string name, float x, float y, string sprite)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		if (sprite != null)
			go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		return go;
	}

	static void AddCamera()
	{
		var camera = Thing("Camera", 0, 5.68f, null);
		// At z -10 the camera sits in front of every other object, all of which lie at z 0. Tap
		// rays start from its position.
		camera.transform.position = new Vector3(0, 5.68f, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraResolution>();
	}

	// A button: its sprite, a tap area and the script, with the sprites and click sound its fields ask for.
	static T Btn<T>(string name, float x, float y) where T : MonoBehaviour
	{
		// The sprite takes the object's name, and Inspect builds the pressed and active sprite
		// names from it, as in "Options pressed".
		var go = Thing(name, x, y, name);
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return Inspect(go.AddComponent<T>());
	}

	static T Inspect<T>(T button) where T : MonoBehaviour
	{
		var name = button.gameObject.name;
		// The object must already have a SpriteRenderer; objects made by Btn always do.
		Set(button, "BtnNormal", button.gameObject.GetComponent<SpriteRenderer>().sprite);
		Set(button, "BtnPress", new Sprite { name = name + " pressed" });
		Set(button, "BtnActive", new Sprite { name = name + " active" });
		Set(button, "BtnClick", new AudioClip { name = "click" });
		return button;
	}

	static void Set(object script, string field, object value)
	{
		// GetField with one argument finds public fields only. A field the script lacks is
		// skipped, so one Inspect serves scripts that declare only some of the four.
		var f = script.GetType().GetField(field);
		if (f != null)
			f.SetValue(script, value);
	}

	// A label: the script places it at its y and fills in its text.
	static T Label<T>(string name, float x) where T : MonoBehaviour
	{
		return Text(name, x, 0, "").gameObject.AddComponent<T>();
	}

	static TextMesh Text(string name, float x, float y, string text)
	{
		var go = Thing(name, x, y, null);
		go.AddComponent<MeshRenderer>();
		var mesh = go.AddComponent<TextMesh>();
		mesh.text = text;
		mesh.fontSize = 60;
		mesh.font = MakeFont("ENG");
		return mesh;
	}

	static Font MakeFont(string name)
	{
		// Each call makes a new Font and Material, so no two texts share either.
		return new Font { name = name, material = new Material { name = name } };
	}
}
