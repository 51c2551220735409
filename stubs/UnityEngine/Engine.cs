// Stand-in for the Unity engine: Time, Screen, Input, Application, and the frame loop that does the engine's
// part (Start once, then Update and OnGUI each frame), with input over frames and a record of what a frame showed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { Android }

	public static class Time
	{
		public static readonly float deltaTime = 1f / 30f;
		public static float time;
	}

	/// <summary>The game's design size: there its scale is 1.</summary>
	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Input
	{
		/// <summary>Origin bottom-left, as Unity.</summary>
		public static Vector3 mousePosition;
		internal static bool button, lastButton;
		internal static KeyCode key;

		public static bool GetMouseButton(int b) => b == 0 && button;
		public static bool GetMouseButtonDown(int b) => b == 0 && button && !lastButton;
		public static bool GetMouseButtonUp(int b) => b == 0 && !button && lastButton;
		public static bool GetKey(KeyCode k) => k != KeyCode.None && k == key;
		public static string[] GetJoystickNames() => new string[0];
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "AreYouDumberThan")).FullName;
		public static void Quit() { Engine.QuitRequested = true; }
	}

	/// <summary>One thing a frame showed: a label's text, a field's text or a texture's resource name, where, how opaque.</summary>
	public class Shown
	{
		public readonly string text;
		public readonly Rect rect;
		public readonly float alpha;
		public Shown(string text, Rect rect, float alpha) { this.text = text; this.rect = rect; this.alpha = alpha; }
		public override string ToString() => $"{text} {rect}" + (alpha < 1f ? $" alpha {alpha:0.##}" : "");
	}

	/// <summary>The engine's part: the frame loop, input over frames, and the record of the last frame.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		internal static string focus;
		internal static string typed = "";

		public static TextWriter Log = Console.Error;
		public static bool QuitRequested;
		/// <summary>Set by the player: each frame takes Time.deltaTime of real time, as in Unity.</summary>
		public static bool RealTime;
		public static List<Shown> Labels = new List<Shown>();
		public static List<Shown> Fields = new List<Shown>();
		public static List<Shown> Textures = new List<Shown>();
		public static List<Shown> Sprites = new List<Shown>();
		/// <summary>Clips started since the last command.</summary>
		public static List<string> Clips = new List<string>();

		internal static void DestroyLater(Object obj, float at) { pendingDestroy.Add((obj, at)); }

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Labels = new List<Shown>();
			Fields = new List<Shown>();
			Textures = new List<Shown>();
			foreach (MonoBehaviour mb in Live())
				if (started.Add(mb)) Call(mb, "Start");
			foreach (MonoBehaviour mb in Live()) Call(mb, "Update");
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Live()) Call(mb, "OnGUI");
			for (int i = pendingDestroy.Count - 1; i >= 0; i--)
			{
				if (pendingDestroy[i].at > Time.time) continue;
				Object.Destroy(pendingDestroy[i].obj);
				pendingDestroy.RemoveAt(i);
			}
			Sprites = new List<Shown>();
			foreach (GameObject go in scene)
			{
				if (!go.active) continue;
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				Sprite s = sr?.sprite;
				Vector3 p = go.transform.position, k = go.transform.localScale;
				float w = s?.texture == null ? 0 : s.rect.width * k.x, h = s?.texture == null ? 0 : s.rect.height * k.y;
				Rect r = new Rect(p.x + Screen.width / 2f, Screen.height / 2f - p.y, w, h);
				if (s?.texture == null && !go.instance) continue;
				if (r.xMax < 0 || r.xMin > Screen.width || r.yMax < 0 || r.yMin > Screen.height) continue;
				Sprites.Add(new Shown(s?.name ?? go.name, r, sr?.material.color.a ?? 1f));
			}
			Input.lastButton = Input.button;
			typed = "";
			if (RealTime) System.Threading.Thread.Sleep((int)(Time.deltaTime * 1000));
		}

		static List<MonoBehaviour> Live()
		{
			behaviours.RemoveAll(mb => mb == null);
			return behaviours.FindAll(mb => mb.gameObject.active);
		}

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(mb, null); }
			catch (TargetInvocationException e) { Log.WriteLine(e.InnerException); }
		}

		static void Frames(int count) { for (int i = 0; i < count && !QuitRequested; i++) Frame(); }

		static void MoveMouse(float x, float y) { Input.mousePosition = new Vector3(x, Screen.height - y, 0); }

		/// <summary>A frame with the button down at (x, y) from the screen's top left, then a frame with it released.</summary>
		public static void Click(float x, float y)
		{
			Clips.Clear();
			MoveMouse(x, y);
			Input.button = true;
			Frames(1);
			Input.button = false;
			Frames(1);
		}

		/// <summary>Presses at (x, y), moves by (dx, dy) over ten frames, then releases.</summary>
		public static void Drag(float x, float y, float dx, float dy)
		{
			Clips.Clear();
			MoveMouse(x, y);
			Input.button = true;
			Frames(1);
			for (int i = 1; i <= 10; i++)
			{
				MoveMouse(x + dx * i / 10, y + dy * i / 10);
				Frames(1);
			}
			Input.button = false;
			Frames(1);
		}

		/// <summary>Typed text reaches the focused text field in one frame.</summary>
		public static void Type(string text)
		{
			Clips.Clear();
			typed = text;
			Frames(1);
		}

		/// <summary>A frame with the key held, then a frame with it released.</summary>
		public static void Key(KeyCode k)
		{
			Clips.Clear();
			Input.key = k;
			Frames(1);
			Input.key = KeyCode.None;
			Frames(1);
		}

		public static void Wait(float seconds)
		{
			Clips.Clear();
			Frames(Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)));
		}

		/// <summary>Ends play as Unity does (OnApplicationQuit), then empties the scene for a new start.</summary>
		public static void Reset()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray()) Call(mb, "OnApplicationQuit");
			foreach (GameObject go in scene.ToArray()) go.Kill();
			scene.Clear();
			behaviours.Clear();
			started.Clear();
			pendingDestroy.Clear();
			Labels.Clear(); Fields.Clear(); Textures.Clear(); Sprites.Clear(); Clips.Clear();
			Input.button = Input.lastButton = false;
			Input.key = KeyCode.None;
			focus = null;
			typed = "";
			Time.time = 0;
			QuitRequested = false;
		}
	}
}
