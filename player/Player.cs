// The player: the one short example that does the engine's part for src/'s scripts on the engine stand-in.
// It loads the boot scene, runs frames and carries out lines typed on standard input:
//   wait SECONDS      runs frames for that long
//   tap NAME [X Y]    taps the named object, if its collider is on, with the mouse at pixel X Y (default: centre)
//   show              prints every object shown and the camera, one a line, and the music that plays
// Scene loads, sounds, Debug.Log lines and quit are printed as they happen. The end of input ends the run.
using System;
using System.Globalization;
using UnityEngine;

public class Player
{
	readonly Action<string> output;

	public static void Main(string[] args)
	{
		var size = (args.Length > 0 ? args[0] : "640x1136").Split('x');
		var player = new Player(int.Parse(size[0]), int.Parse(size[1]), Console.WriteLine);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			player.Command(line);
	}

	public Player(int width, int height, Action<string> output)
	{
		Engine.Reset();
		Engine.output = this.output = output;
		Screen.width = width;
		Screen.height = height;
		Scenes.Register();
		Engine.Load("boot");
	}

	public void Command(string line)
	{
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait")
			Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if ((words.Length == 2 || words.Length == 4) && words[0] == "tap")
			Tap(words[1], words.Length == 4 ? float.Parse(words[2], CultureInfo.InvariantCulture) : Screen.width / 2f,
				words.Length == 4 ? float.Parse(words[3], CultureInfo.InvariantCulture) : Screen.height / 2f);
		else if (line.Trim() == "show")
			Show();
		else if (words.Length > 0)
			output("? wait SECONDS | tap NAME [X Y] | show");
	}

	public void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0 && !Engine.quit; i--)
			Engine.Frame();
	}

	public void Tap(string name, float x, float y)
	{
		if (!Engine.Tap(name, new Vector3(x, y, 0)))
			output("cannot tap " + name);
	}

	public void Show()
	{
		foreach (var go in Engine.Objects)
		{
			var renderer = go.renderer;
			var camera = go.GetComponent<Camera>();
			if ((renderer == null || !renderer.enabled) && camera == null)
				continue;
			var p = go.transform.position;
			var line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", go.name, p.x, p.y);
			var e = go.transform.rotation.eulerAngles;
			if (e.x != 0 || e.y != 0 || e.z != 0)
				line += string.Format(CultureInfo.InvariantCulture, " rotation ({0:0.##}, {1:0.##}, {2:0.##})", e.x, e.y, e.z);
			var s = go.transform.localScale;
			if (s.x != 1 || s.y != 1)
				line += string.Format(CultureInfo.InvariantCulture, " scale ({0:0.##}, {1:0.##})", s.x, s.y);
			if (camera != null)
			{
				output(line + string.Format(CultureInfo.InvariantCulture, " size {0:0.##}", camera.orthographicSize));
				continue;
			}
			var text = go.GetComponent<TextMesh>();
			var sprite = renderer as SpriteRenderer;
			if (text != null)
				line += string.Format(" \"{0}\" size {1} font {2} {3}", text.text, text.fontSize, text.font == null ? "-" : text.font.name, text.fontStyle);
			else if (sprite != null)
			{
				line += " sprite " + (sprite.sprite == null ? "-" : sprite.sprite.name);
				var c = sprite.color;
				float r = Math.Min(1, c.r), g = Math.Min(1, c.g), b = Math.Min(1, c.b);
				if (r < 1 || g < 1 || b < 1)
					line += string.Format(CultureInfo.InvariantCulture, " colour {0:0.##} {1:0.##} {2:0.##}", r, g, b);
			}
			if (renderer.sortingOrder != 0)
				line += " order " + renderer.sortingOrder;
			var animator = go.GetComponent<Animator>();
			if (animator != null && animator.runtimeAnimatorController != null)
			{
				line += " animation " + animator.runtimeAnimatorController.name;
				foreach (var part in new[] { "idle", "head", "shoulder", "knee", "foot" })
					if (animator.GetBool(part))
						line += " " + part;
			}
			output(line);
		}
		var music = GameObject.Find("Music").audio;
		if (music.isPlaying)
			output("music " + music.clip.name + (music.loop ? "" : " once"));
	}
}
