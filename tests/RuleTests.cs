/*
 * Checks the rules under the jobs by playing rounds in the game scene. It covers how the ball's
 * height at a tap rates and scores a kick, the streak bonuses, what ends a round, when the best
 * score changes, team names, interstitials and short scores. Most tests start through Game, which
 * launches the ball, and time taps with FallTo, KickAt and Kick.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: scoring, the end of a game, saved values, labels and counters.</summary>
public class RuleTests
{
	static Play Game(params (string key, int value)[] saved)
	{
		var play = new Play(saved);
		play.ToMain();
		play.Go("game");
		play.Launch();
		return play;
	}

	[Fact]
	public void Height_above_the_body_part_rates_the_kick_poor_nice_or_perfect()
	{
		var play = Game();
		// The heights straddle band edges near 2 and 1 above the body part; the running score 5,
		// 15, 25, 40, 55 means poor adds 5, nice 10 and perfect 15.
		foreach (var (above, rating, score) in new[] { (2.05f, "Poor", 5), (1.95f, "Nice", 15), (1.05f, "Nice", 25),
			(0.95f, "Perfect", 40), (-0.35f, "Perfect", 55) })
		{
			play.KickAt(above);
			Assert.NotNull(Play.Find(rating + "(Clone)"));
			Assert.Equal(score.ToString(), Play.Text("Score").text);
			play.Wait(1.02f);
		}
		Assert.Equal("5", Play.Text("Kicks").text);
	}

	[Fact]
	public void Ten_perfects_in_a_row_are_amazing_and_a_break_starts_the_count_again()
	{
		var play = Game();
		for (int kick = 1; kick <= 20; kick++)
		{
			// Kick 10 is a nice at 1.5 above, breaking a run of nine, so Amazing first shows at
			// kick 20; the score is 18 perfects at 15, 10 for the nice and 100 for the amazing
			// kick.
			play.FallTo(kick == 10 ? 1.5f : 0.5f);
			play.Kick();
			Assert.Equal(kick == 20, Play.Find("Amazing(Clone)") != null);
		}
		Assert.Equal((18 * 15 + 10 + 100).ToString(), Play.Text("Score").text);
		Assert.NotNull(Play.Find("100(Clone)"));
	}

	[Fact]
	public void A_hundred_perfects_in_a_row_are_incredible()
	{
		var play = Game();
		// Each tenth perfect in a row scores 100 and the hundredth 1000, so 90 kicks at 15, nine
		// at 100 and one at 1000.
		for (int kick = 1; kick <= 100; kick++)
		{
			play.FallTo(0.5f);
			play.Kick();
		}
		Assert.NotNull(Play.Find("Incredible(Clone)"));
		Assert.NotNull(Play.Find("1000(Clone)"));
		Assert.Equal((90 * 15 + 9 * 100 + 1000).ToString(), Play.Text("Score").text);
		Assert.Equal("100", Play.Text("Kicks").text);
	}

	[Fact]
	public void A_tap_too_early_too_late_or_on_the_wrong_side_ends_the_game()
	{
		// 3.05 above is too early and 0.45 below too late; either ends the game and disables the
		// ball's collider.
		foreach (var above in new[] { 3.05f, -0.45f })
		{
			var play = Game();
			play.KickAt(above);
			Assert.Equal(GameManager.State.GameOver, Play.Manager.gameState);
			Assert.False(Play.Find("Ball").collider2D.enabled);
		}
		var wrong = Game();
		wrong.FallTo(0.5f);
		wrong.Kick(wrongSide: true);
		Assert.Equal(GameManager.State.GameOver, Play.Manager.gameState);
		Assert.Equal("0", Play.Text("Kicks").text);
	}

	[Fact]
	public void The_best_score_is_raised_only_when_beaten()
	{
		// A 15-point game leaves the best of 20 alone; a second game of two perfects, 30, replaces
		// it.
		var play = Game(("KickItUpHightScore", 20));
		play.FallTo(0.5f);
		play.Kick();
		play.Lose();
		Assert.Equal(15, play.Saved("KickItUpScore"));
		Assert.Equal(20, play.Saved("KickItUpHightScore"));
		play.Go("game");
		play.Launch();
		for (int kick = 0; kick < 2; kick++)
		{
			play.FallTo(0.5f);
			play.Kick();
		}
		play.Lose();
		Assert.Equal(30, play.Saved("KickItUpHightScore"));
	}

	[Fact]
	public void The_team_scene_opens_on_the_name_that_the_arrows_show_for_every_team()
	{
		var play = new Play(("KickItUpLang", 1));
		play.ToMain();
		play.Go("team");
		// Twenty-four taps from team 0 visit every index and wrap back to 0.
		for (int team = 1; team <= 24; team++)
		{
			play.Tap("TeamRight");
			play.Wait(0.2f);
			var shown = Play.Text("Country").text;
			Assert.False(string.IsNullOrEmpty(shown));
			play.Go("team");
			Assert.Equal(shown, Play.Text("Country").text);
		}
	}

	[Fact]
	public void Play_again_asks_for_an_interstitial_on_every_third_game_over()
	{
		var play = new Play(("KickItUpHightScore", 40));
		play.ToMain();
		// The first two Play again taps stay on gameover until 0.2 seconds later; the third asks
		// for an interstitial and loads game in the tap itself.
		for (int over = 1; over <= 3; over++)
		{
			play.Go("gameover");
			play.lines.Clear();
			Assert.True(play.Tap("PlayAgain"));
			Assert.Equal(over == 3, play.lines.Contains("log AdMobPlugin: interstitial failed to load"));
			Assert.Equal(over == 3 ? "game" : "gameover", play.Scene);
			play.Wait(0.2f);
			Assert.Equal("game", play.Scene);
		}
		Assert.Equal(3, Play.Music.iGameOver);
	}

	[Fact]
	public void The_menu_button_is_ignored_once_the_game_is_over()
	{
		var play = Game();
		play.Until(() => Play.Manager.gameState == GameManager.State.GameOver);
		Assert.True(play.Tap("Menu"));
		play.Wait(0.2f);
		Assert.Equal(GameManager.State.GameOver, Play.Manager.gameState);
		Assert.False(Play.Find("Pause").renderer.enabled);
	}

	[Fact]
	public void A_one_digit_score_shows_at_once()
	{
		var play = new Play(("KickItUpScore", 5), ("KickItUpHightScore", 5));
		play.ToMain();
		Assert.Equal("5", Play.Text("BestScore").text);
		play.Go("gameover");
		Assert.Equal("5 5", Play.Text("LastScore").text + " " + Play.Text("Score").text);
	}
}
