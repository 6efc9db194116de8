using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The player started from its boot scene on a PlayerPrefs file of the test's own, driven with taps and waits.
/// </summary>
public class Play
{
	public readonly List<string> lines = new List<string>();
	readonly string prefs = Path.GetTempFileName();
	readonly int width, height;
	Player player;

	public Play(params (string key, int value)[] saved) : this(640, 1136, saved) { }

	public Play(int width, int height, params (string key, int value)[] saved)
	{
		this.width = width;
		this.height = height;
		File.WriteAllLines(prefs, saved.Select(s => s.key + "=" + s.value));
		Restart();
	}

	/// <summary>The next run, on the same saved values.</summary>
	public void Restart()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		player = new Player(width, height, lines.Add);
	}

	public void Wait(float seconds) { player.Wait(seconds); }
	public void ToMain() { Wait(2.1f); }
	public bool Tap(string name, float x = 320, float y = 568) { return Engine.Tap(name, new Vector3(x, y, 0)); }

	/// <summary>Loads a scene as the scripts do, and runs the frame in which it starts.</summary>
	public void Go(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	public string Scene { get { return Application.loadedLevelName; } }
	public int Saved(string key) { return File.ReadAllLines(prefs).Select(l => l.Split('=')).Where(kv => kv[0] == key).Select(kv => int.Parse(kv[1])).Single(); }
	public int Count(string line) { return lines.Count(l => l == line); }

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static TextMesh Text(string name) { return Find(name).GetComponent<TextMesh>(); }
	public static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }
	public static Music Music { get { return Find("Music").GetComponent<Music>(); } }

	// Play in the game scene.
	static readonly float[] targets = { 6.5f, 4.3f, 2.6f, 2 };
	public static GameManager Manager { get { return Find("GameManager").GetComponent<GameManager>(); } }
	public static Transform Ball { get { return Find("Ball").transform; } }
	public static float Target { get { return targets[Manager.randomKick]; } }

	public void Launch() { Assert.True(Tap("GameManager", 540, 568)); }

	public void Until(Func<bool> done)
	{
		for (int frames = 0; !done(); frames++)
		{
			Assert.True(frames < 1000, "waited too long");
			Engine.Frame();
		}
	}

	/// <summary>Waits for the falling ball to come down to this height above the body part.</summary>
	public void FallTo(float above)
	{
		Until(() => Manager.gameState == GameManager.State.BallDown && Ball.position.y <= Target + above);
	}

	/// <summary>Taps the game on the side the character faces, or on the other.</summary>
	public bool Kick(bool wrongSide = false)
	{
		return Tap("GameManager", Manager.charRotateLeft != wrongSide ? 100 : 540, 568);
	}

	/// <summary>A tap with the ball held at this height above the body part; then it falls on as it was.</summary>
	public void KickAt(float above)
	{
		FallTo(2.9f);
		var body = Find("Ball").rigidbody2D;
		var position = Ball.position;
		var velocity = body.velocity;
		Ball.position = new Vector3(position.x, Target + above, position.z);
		body.velocity = Vector2.zero;
		Kick();
		if (Manager.gameState == GameManager.State.GameOver)
			return;
		Ball.position = position;
		body.velocity = velocity;
	}

	/// <summary>Lets the ball drop unkicked and waits for the game over scene.</summary>
	public void Lose()
	{
		Until(() => Scene == "gameover");
	}
}
