/*
 * Plays the game from its boot scene through the menus, the language and team choices, a round of
 * kicks, the pause dialog and the game over screen. Each check looks at scene names, label texts,
 * sprite names, saved values and logged lines. Each test builds a Play on its own saved values,
 * advances time with Wait or ToMain, and moves with Tap or Go. It reads results through Play's
 * static finders. Timings are tight: a check made 0.02 seconds before a change expects the old
 * state, and one made just after expects the new one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/JOBS.md, played from the boot scene.</summary>
public class JobTests
{
	[Fact]
	public void Boot_reads_the_language_file_and_saved_choices_then_loads_main_with_music_kept()
	{
		var play = new Play(("KickItUpLang", 1), ("KickItUpTeam1", 5));
		// A single 0.02-second step is enough for the language list, both saved choices, the
		// banner request and the main music to be in place.
		play.Wait(0.02f);
		var xml = Play.Find("international").GetComponent<LoadXmlData>();
		Assert.Equal(new[] { "English", "Português", "Русский", "中文" }, xml.languages.Select(l => l["langText"]));
		Assert.Equal("Brasil", xml.languages[1]["Brazil"]);
		Assert.Equal(1, xml.langChoice);
		Assert.Equal(5, xml.teamChoice);
		Assert.Contains("log AdMobPlugin: banner SmartBanner", play.lines);
		Assert.Contains("sound main", play.lines);
		// The scene is still boot at exactly 2.0 seconds (0.02 plus 1.98) and is main 0.02 seconds
		// later, so the switch falls in that last step.
		play.Wait(1.98f);
		Assert.Equal("boot", play.Scene);
		play.Wait(0.02f);
		Assert.Equal("main", play.Scene);
		// Logo goes with the boot scene, while international and Music are kept across the load
		// and the music keeps playing.
		Assert.Null(Play.Find("Logo"));
		Assert.NotNull(Play.Find("international"));
		var music = Play.Find("Music");
		Assert.True(music.audio.isPlaying);

		// A second copy of the Music object is made; within one step it must be gone, leaving the
		// first one's Music as Music.instance.
		Object.Instantiate(music, Vector3.zero, new Quaternion());
		play.Wait(0.02f);
		Assert.Null(Play.Find("Music(Clone)"));
		Assert.Same(music.GetComponent<Music>(), Music.instance);

		// A fresh run tapped on the logo at 0.5 seconds is in main by 0.6 seconds, well ahead of
		// the 2-second wait above.
		play = new Play();
		play.Wait(0.5f);
		Assert.True(play.Tap("Logo"));
		play.Wait(0.08f);
		Assert.Equal("boot", play.Scene);
		play.Wait(0.02f);
		Assert.Equal("main", play.Scene);
	}

	[Fact]
	public void Labels_show_the_current_language_with_its_size_position_and_font()
	{
		var play = new Play(("KickItUpLang", 2));
		play.ToMain();
		var russian = Play.Find("international").GetComponent<LoadXmlData>().languages[2];
		var labels = new[] {
			("main", "StartText", "Старт", "Start"), ("main", "OptionsText", "Настройки", "Options"),
			("main", "BestScoreText", "Лучший счёт", "Best score"), ("options", "LangText", "Русский", "lang"),
			("options", "TeamText", "Выбор команды", "Team selection"), ("options", "CreditsText", "Авторы", "Credits"),
			("options", "BackText", "Назад", "Back"), ("options", "QuitText", "Выход", "Quit"),
			("tutorial", "TutorialText", "Нажмите, когда мяч в кольце, со стороны, куда смотрит игрок", "tutorial"),
			("team", "OkText", "ОК", "Ok"), ("team", "Country", "Аргентина", "Country"),
			("game", "ScoreText", "Очки", "Score"), ("game", "KickText", "Набивания", "Kick Ups"),
			("game", "MenuText", "Меню", "Menu"), ("game", "PauseQuitText", "Выход", "Quit"),
			("gameover", "PlayAgainText", "Играть снова", "Play Again"), ("gameover", "GameOverText", "Игра окончена", "Game Over"),
			("gameover", "ShareText", "Поделиться в Facebook", "Share on Facebook") };
		// The list is grouped by scene, so a scene is loaded only when the next label lives in
		// another one.
		foreach (var (scene, name, text, key) in labels)
		{
			if (play.Scene != scene)
				play.Go(scene);
			var label = Play.Text(name);
			// The lang and tutorial entries name their keys with no space, as langSize; every
			// other key takes one, so Start gives Start Size and Start X.
			var size = key == "lang" || key == "tutorial" ? key + "Size" : key + " Size";
			var y = key == "lang" || key == "tutorial" ? key + "X" : key + " X";
			Assert.Equal(text, label.text);
			Assert.Equal(int.Parse(russian[size]), label.fontSize);
			// The invariant culture makes a decimal point parse the same whatever the machine's
			// culture is.
			Assert.Equal(float.Parse(russian[y], System.Globalization.CultureInfo.InvariantCulture), label.transform.position.y);
			Assert.Equal("RUS", label.font.name);
			Assert.Equal(label.font.material, label.GetComponent<MeshRenderer>().material);
			Assert.Equal(name == "ShareText" ? FontStyle.Normal : FontStyle.Bold, label.fontStyle);
		}
	}

	[Fact]
	public void Best_score_counts_up_one_low_digit_every_half_second()
	{
		var play = new Play(("KickItUpHightScore", 1234));
		// Main is loaded at 2.0 seconds, so sampling starts 0.12 seconds later; with 1234 saved,
		// each half second shows one more low digit: 4, 34, 234, then 1234.
		play.Wait(2.12f);
		var shown = new string[4];
		for (int i = 0; i < 4; i++, play.Wait(0.5f))
			shown[i] = Play.Text("BestScore").text;
		Assert.Equal(new[] { "4", "34", "234", "1234" }, shown);
	}

	[Fact]
	public void Start_goes_through_the_failed_interstitial_to_the_tutorial_or_with_a_best_score_to_options()
	{
		// With no best score saved, Start fails to get an interstitial, whistles and opens the
		// tutorial within the tap itself, with no wait.
		var play = new Play();
		play.ToMain();
		Assert.True(play.Tap("Start"));
		Assert.Contains("log AdMobPlugin: interstitial failed to load", play.lines);
		Assert.Contains("sound whistle", play.lines);
		Assert.Equal("tutorial", play.Scene);

		play = new Play(("KickItUpHightScore", 40));
		play.ToMain();
		// Once a best score exists ButtonStart is disabled, yet the Start tap still reaches
		// options after 0.2 seconds and no interstitial is asked for.
		Assert.False(Play.Find("Start").GetComponent<ButtonStart>().enabled);
		Assert.True(play.Tap("Start"));
		play.Wait(0.2f);
		Assert.DoesNotContain("log AdMobPlugin: interstitial failed to load", play.lines);
		Assert.Equal("options", play.Scene);
	}

	[Fact]
	public void Menu_buttons_press_click_ignore_repeats_and_load_their_scenes()
	{
		var play = new Play(("KickItUpHightScore", 40));
		play.ToMain();
		Assert.True(play.Tap("Options"));
		// The pressed sprite shows at once and a second tap is refused, so only one click is
		// logged.
		Assert.Equal("Options pressed", Play.Sprite("Options"));
		Assert.False(play.Tap("Options"));
		Assert.Equal(1, play.Count("sound click"));
		play.Wait(0.2f);
		// The route runs options, team, options, credits, options, main, then Start goes to
		// options because of the saved best score, and Ok starts the game; with the Options tap
		// above that is 9 clicks.
		foreach (var (button, scene) in new[] { ("Team", "team"), ("Back", "options"), ("Credits", "credits"),
			("Back", "options"), ("Back", "main"), ("Start", "options"), ("Team", "team"), ("Ok", "game") })
		{
			Assert.True(play.Tap(button));
			play.Wait(0.2f);
			Assert.Equal(scene, play.Scene);
		}
		Assert.Equal(9, play.Count("sound click"));

		// Share turns pressed, refuses a repeat, is back to its active sprite after 0.1 seconds
		// and then takes a tap again.
		play.Go("gameover");
		Assert.True(play.Tap("Share"));
		Assert.Equal("Share pressed", Play.Sprite("Share"));
		Assert.False(play.Tap("Share"));
		play.Wait(0.1f);
		Assert.Equal("Share active", Play.Sprite("Share"));
		Assert.True(play.Tap("Share"));

		play.Go("options");
		play.Tap("Quit");
		play.Wait(0.2f);
		Assert.True(Engine.quit);
		Assert.Equal("quit", play.lines.Last());
	}

	[Fact]
	public void Sound_button_switches_the_music_and_every_click_off_and_on()
	{
		var play = new Play();
		play.ToMain();
		// The gameover music is not looped while the main music is, and each scene's music is the
		// last sound logged on arrival.
		play.Go("gameover");
		Assert.Equal("sound gameover", play.lines.Last());
		Assert.False(Play.Find("Music").audio.loop);
		play.Go("main");
		Assert.Equal("sound main", play.lines.Last());
		Assert.True(Play.Find("Music").audio.loop);

		// The switch is not immediate: audioOff flips only after 0.1 seconds, and the music stops
		// in the next 0.02 seconds.
		Assert.True(play.Tap("Sound"));
		Assert.False(Play.Music.audioOff);
		play.Wait(0.1f);
		Assert.True(Play.Music.audioOff);
		Assert.Equal("Sound pressed", Play.Sprite("Sound"));
		play.Wait(0.02f);
		Assert.False(Play.Find("Music").audio.isPlaying);
		// With the lines cleared, going to the tutorial through Start must log no sound while
		// muted.
		play.lines.Clear();
		play.Tap("Start");
		Assert.Equal("tutorial", play.Scene);
		Assert.DoesNotContain(play.lines, l => l.StartsWith("sound"));

		play.Go("gameover");
		Assert.Equal("gameover", Play.Find("Music").audio.clip.name);
		play.Tap("Share");
		Assert.Equal("sound click", play.lines.Last());
		play.Go("main");
		Assert.False(Play.Find("Music").audio.isPlaying);
		// Turning the sound back on restores the Sound sprite within 0.12 seconds and plays the
		// main music again.
		play.Tap("Sound");
		play.Wait(0.12f);
		Assert.False(Play.Music.audioOff);
		Assert.Equal("Sound", Play.Sprite("Sound"));
		Assert.Equal("sound main", play.lines.Last());
	}

	[Fact]
	public void Language_arrows_wrap_save_and_relabel_the_options()
	{
		var play = new Play();
		play.ToMain();
		play.Tap("Options");
		play.Wait(0.2f);
		// Left from language 0 wraps to 3, the last of the four, saves it and relabels the options
		// scene in Chinese with the CHI font.
		Assert.True(play.Tap("LangLeft"));
		play.Wait(0.2f);
		Assert.Equal(3, play.Saved("KickItUpLang"));
		Assert.Equal("中文", Play.Text("LangText").text);
		Assert.Equal("CHI", Play.Text("LangText").font.name);
		Assert.Equal(new[] { "选择球队", "制作人员", "返回", "退出" }, new[] { "TeamText", "CreditsText", "BackText", "QuitText" }.Select(n => Play.Text(n).text));
		Assert.True(play.Tap("LangRight"));
		play.Wait(0.2f);
		Assert.Equal(0, play.Saved("KickItUpLang"));
		Assert.Equal("English", Play.Text("LangText").text);
		Assert.Equal("Team selection", Play.Text("TeamText").text);
		// One more Right saves language 1, so the restart on the same saved file opens main in
		// that language.
		play.Tap("LangRight");
		play.Wait(0.2f);

		play.Restart();
		play.ToMain();
		Assert.Equal("Iniciar", Play.Text("StartText").text);
	}

	[Fact]
	public void Team_arrows_wrap_save_and_show_the_team_which_the_character_then_plays()
	{
		var play = new Play(("KickItUpLang", 2));
		play.ToMain();
		play.Go("team");
		Assert.Equal("Аргентина", Play.Text("Country").text);
		Assert.Equal("Argentina-01", Play.Sprite("Kit"));
		// Left from team 0 wraps to 23, and Right from 23 wraps back to 0; the choice is saved
		// under KickItUpTeam1 and is also read back from PlayerPrefs as KickItUpTeam.
		Assert.True(play.Tap("TeamLeft"));
		play.Wait(0.2f);
		Assert.Equal(23, play.Saved("KickItUpTeam1"));
		Assert.Equal(23, PlayerPrefs.GetInt("KickItUpTeam", 0));
		Assert.Equal("Уругвай", Play.Text("Country").text);
		Assert.Equal(FontStyle.Bold, Play.Text("Country").fontStyle);
		Assert.Equal("Uruguay-01", Play.Sprite("Kit"));
		Assert.Equal("flag Uruguay", Play.Sprite("Flag"));
		Assert.True(play.Tap("TeamRight"));
		play.Wait(0.2f);
		Assert.Equal(0, play.Saved("KickItUpTeam1"));
		Assert.Equal("Аргентина", Play.Text("Country").text);
		// Right once more gives team 1, which the team scene reopens on and whose animator
		// controller the character then uses.
		play.Tap("TeamRight");
		play.Wait(0.2f);

		play.Go("team");
		Assert.Equal("Австралия", Play.Text("Country").text);
		Assert.Equal("Australia-01", Play.Sprite("Kit"));
		play.Go("game");
		Assert.Equal("Australia", Play.Find("Character").GetComponent<Animator>().runtimeAnimatorController.name);
	}

	[Fact]
	public void A_kick_in_the_window_scores_bounces_the_ball_and_a_drop_ends_the_game()
	{
		var play = new Play();
		play.ToMain();
		play.Go("game");
		play.Launch();
		Assert.True(Play.Find("Ball").rigidbody2D.velocity.y > 0);
		// At 2.5 above the body part the ring shows and the ball is tinted with red, more green
		// and no blue.
		play.FallTo(2.5f);
		Assert.True(Play.Find("Ring").renderer.enabled);
		var tint = Play.Find("Ball").GetComponent<SpriteRenderer>().color;
		Assert.True(tint.r > 0 && tint.g > tint.r && tint.b == 0);
		play.FallTo(0.8f);
		// randomKick is read before the tap so the animator flag checked below is the one for the
		// part in play when the kick landed.
		var part = Play.Manager.randomKick;
		play.lines.Clear();
		// At 0.8 above, a perfect, the kick scores 15 with one kick, shows Perfect and the 15
		// popup, and logs kick3 then touch.
		Assert.True(play.Kick());
		Assert.Equal("15", Play.Text("Score").text);
		Assert.Equal("1", Play.Text("Kicks").text);
		Assert.NotNull(Play.Find("Perfect(Clone)"));
		Assert.NotNull(Play.Find("15(Clone)"));
		Assert.Equal(new[] { "sound kick3", "sound touch" }, play.lines);
		Assert.True(Play.Find("Character").GetComponent<Animator>().GetBool(new[] { "head", "shoulder", "knee", "foot" }[part]));

		play.Until(() => Play.Manager.gameState == GameManager.State.BallUp);
		Assert.True(Play.Find("Ball").rigidbody2D.velocity.y > 0);
		play.Wait(0.5f);
		// Half a second into the rise the left wall has moved off -1.3 and the character faces the
		// side charRotateLeft gives.
		Assert.NotEqual(-1.3f, Play.Manager.leftWall.transform.position.x);
		Assert.Equal(Play.Manager.charRotateLeft ? 180 : 0, Play.Find("Character").transform.rotation.eulerAngles.y);
		play.Wait(0.5f);
		Assert.Null(Play.Find("Perfect(Clone)"));

		// Left unkicked, the ball ends the game at or below 1.65 with score, kicks and the new
		// best of 15 saved at once; it leaves past 3.2 on either side within a second, and
		// gameover follows a second later.
		play.Until(() => Play.Manager.gameState == GameManager.State.GameOver);
		Assert.True(Play.Ball.position.y <= 1.65f);
		Assert.Equal(15, play.Saved("KickItUpScore"));
		Assert.Equal(1, play.Saved("KickItUpKick"));
		Assert.Equal(15, play.Saved("KickItUpHightScore"));
		play.Wait(1);
		Assert.True(System.Math.Abs(Play.Ball.position.x) > 3.2f);
		play.Wait(1);
		Assert.Equal("gameover", play.Scene);
	}

	[Fact]
	public void Pause_holds_the_ball_shows_the_dialog_and_back_resumes_with_one_launch()
	{
		var play = new Play();
		play.ToMain();
		play.Go("game");
		play.Launch();
		play.Wait(0.5f);
		Assert.True(play.Tap("Menu"));
		play.Wait(0.14f);
		// After Menu the ball is frozen: its height is unchanged a full second later.
		var y = Play.Ball.position.y;
		play.Wait(1);
		Assert.Equal(y, Play.Ball.position.y);
		foreach (var shown in new[] { "Pause", "PauseQuit", "PauseQuitText", "PauseBack", "PauseBackText", "PauseSound" })
			Assert.True(Play.Find(shown).renderer.enabled);
		// Muting here takes effect after 0.1 seconds, which is why the kick after resuming logs no
		// lines.
		Assert.True(play.Tap("PauseSound"));
		play.Wait(0.1f);
		Assert.True(Play.Music.audioOff);
		Assert.True(play.Tap("PauseBack"));
		play.Wait(0.22f);
		Assert.False(Play.Find("Pause").renderer.enabled);
		Assert.False(Play.Find("PauseQuit").collider2D.enabled);
		Assert.Equal(GameManager.State.BallUp, Play.Manager.gameState);
		var rise = Play.Find("Ball").rigidbody2D.velocity.y;
		// Back resumes with one rise whose vertical speed lies between 10 and 11.8.
		Assert.InRange(rise, 10, 11.8f);
		play.FallTo(0.5f);
		play.lines.Clear();
		Assert.True(play.Kick());
		Assert.Equal("1", Play.Text("Kicks").text);
		Assert.Empty(play.lines);

		play.Tap("Menu");
		play.Wait(0.14f);
		Assert.True(play.Tap("PauseQuit"));
		play.Wait(0.2f);
		Assert.Equal("main", play.Scene);
	}

	[Fact]
	public void Game_over_shows_the_kicks_counts_up_the_score_and_plays_again()
	{
		var play = new Play(("KickItUpScore", 347), ("KickItUpKick", 12));
		play.ToMain();
		play.Go("gameover");
		Assert.Equal(2, Play.Music.iGameOver);
		Assert.Equal("12", Play.Text("LastKicks").text);
		Assert.Equal("Game Over", Play.Text("GameOverText").text);
		var shown = new string[3];
		// Both score labels count up one low digit per half second in step: 7, 47, 347.
		for (int i = 0; i < 3; i++, play.Wait(0.5f))
			shown[i] = Play.Text("LastScore").text + " " + Play.Text("Score").text;
		Assert.Equal(new[] { "7 7", "47 47", "347 347" }, shown);

		// Play again keeps gameover for 0.18 seconds and is in the tutorial by 0.2, since no best
		// score is saved.
		Assert.True(play.Tap("PlayAgain"));
		play.Wait(0.18f);
		Assert.Equal("gameover", play.Scene);
		play.Wait(0.02f);
		Assert.Equal("tutorial", play.Scene);
	}

	[Fact]
	public void Camera_fits_the_target_height_on_wide_screens_and_zooms_out_on_narrow_ones()
	{
		// 768 by 1024 is wider than 640:1136 and gets 5.68; 320 by 1136, half that width at the
		// same height, gets twice it, 11.36.
		new Play(768, 1024).Wait(0.02f);
		Assert.Equal(5.68f, Camera.main.orthographicSize, 3);
		new Play(320, 1136).Wait(0.02f);
		Assert.Equal(11.36f, Camera.main.orthographicSize, 3);
	}

	[Fact]
	public void Helpers_set_sorting_order_show_the_sprite_made_by_code_and_delete_popups()
	{
		var play = new Play();
		play.ToMain();
		play.Go("credits");
		Assert.Equal("_5", Play.Sprite("By-Code"));
		play.Go("game");
		Assert.Equal(5, Play.Find("Score").GetComponent<MeshRenderer>().sortingOrder);
		// A Nice popup from Resources is still present after one second and deleted by 1.04
		// seconds.
		Object.Instantiate(Resources.Load("Nice"), Vector3.zero, new Quaternion());
		play.Wait(1);
		Assert.NotNull(Play.Find("Nice(Clone)"));
		play.Wait(0.04f);
		Assert.Null(Play.Find("Nice(Clone)"));
	}
}
