// Stand-in for the Unity engine, written for this project: not the engine, only the members that src/ calls,
// plus the few that a host needs to fill scenes and resources. This file: values, services and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	/// <summary>Set by the host.</summary>
	public static class Screen
	{
		public static int width = 640, height = 1136;
	}

	/// <summary>Set by the host with each tap.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.output("log " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// The scene loads at the end of the frame.
		public static void LoadLevel(string name) { Engine.nextLevel = name; }
		public static void Quit() { Engine.quit = true; Engine.output("quit"); }
	}

	/// <summary>Whole numbers kept in the file that PLAYERPREFS_FILE names, written by Save.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;

		static string FilePath
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.txt");
			}
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath)
						? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
						: new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save() { File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value)); }
	}

	/// <summary>What the host added under each path: prefab objects, sprites, animator controllers.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>For the host. An object added here leaves the scene and becomes a prefab.</summary>
		public static void Add(string path, Object asset)
		{
			var prefab = asset as GameObject;
			if (prefab != null)
			{
				Engine.objects.Remove(prefab);
				prefab.inWorld = false;
			}
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			var asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class Font : Object
	{
		public Material material;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// In this stub it returns the first object with any Camera, ignoring tags and whether the
		/// camera is enabled. Unity returns the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (var go in Engine.objects)
					if (go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		// An orthographic camera: the screen centre is at the camera, half the screen height is orthographicSize.
		public Ray ScreenPointToRay(Vector3 position)
		{
			// In this stub the ray always goes along +z from the camera's position, ignoring its
			// rotation. In Unity the ray follows the camera's forward direction.
			float unit = orthographicSize / (Screen.height / 2f);
			var p = transform.position;
			var origin = new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			if (clip != null)
				Engine.output("sound " + clip.name);
		}

		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.output("sound " + clip.name); }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	/// <summary>Mass 1: a force acts for one physics step of 0.02 s.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		/// <summary>
		/// In this stub velocity changes at once and mass is ignored. Unity applies the force in
		/// the next physics step, divided by the body's mass.
		/// </summary>
		public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f); }
	}

	/// <summary>Stands for an animation asset: for a bool, the function its clip calls at its end and when.</summary>
	public class RuntimeAnimatorController : Object
	{
		public readonly Dictionary<string, AnimationEvent> clipEnds = new Dictionary<string, AnimationEvent>();
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public RuntimeAnimatorController runtimeAnimatorController;

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			AnimationEvent end;
			if (value && runtimeAnimatorController != null && runtimeAnimatorController.clipEnds.TryGetValue(name, out end))
				Engine.Run(gameObject, null, null, ClipEnd(end));
		}

		IEnumerator ClipEnd(AnimationEvent end)
		{
			yield return new WaitForSeconds(end.time);
			Engine.SendAll(gameObject, end.functionName, null);
		}
	}
}
