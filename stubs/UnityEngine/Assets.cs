// Stand-in for the Unity engine: assets and loading (Texture, Texture2D, Sprite, TextAsset, AudioClip,
// AudioSource, AssetBundle, Resources, WWW). Nothing is decoded beyond sizes and lengths; nothing is played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 }

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		readonly Dictionary<(int, int), Color> pixels = new Dictionary<(int, int), Color>();

		internal Texture2D(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this("", width, height) { }

		/// <summary>Keeps only pixels that were written and differ from blank.</summary>
		public void SetPixel(int x, int y, Color c)
		{
			if (c.r == 0 && c.g == 0 && c.b == 0 && c.a == 0) pixels.Remove((x, y));
			else pixels[(x, y)] = c;
		}

		public Color GetPixel(int x, int y) { return pixels.TryGetValue((x, y), out Color c) ? c : default; }

		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;

		/// <summary>
		/// The pivot and pixelsPerUnit are ignored here, unlike Unity, which uses them for the
		/// sprite's pivot and its size in world units.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AssetBundle : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		float endTime;

		/// <summary>A clip that does not loop stops once its length has passed in game time.</summary>
		public bool isPlaying => playing && (loop || Time.time < endTime);

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			endTime = Time.time + clip.length;
			Engine.Clips.Add(clip.name);
		}

		public void Stop() { playing = false; }
	}

	/// <summary>Loads files under the game's Assets/Resources folder (copied beside the build).</summary>
	public static class Resources
	{
		static Dictionary<string, string> files;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static string root = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");

		public static Object Load(string path)
		{
			if (files == null)
			{
				files = new Dictionary<string, string>();
				foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
				{
					string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
					// Files that differ only in extension share one key, and the last one listed
					// wins. So Load(path, type) can give null here, where Unity would return the
					// asset of that type.
					files[rel.Substring(0, rel.Length - Path.GetExtension(rel).Length)] = f;
				}
			}
			if (loaded.TryGetValue(path, out Object o)) return o;
			if (!files.TryGetValue(path, out string file)) return null;
			o = Read(file);
			loaded[path] = o;
			return o;
		}

		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return type.IsInstanceOfType(o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		/// <summary>
		/// Does nothing here, unlike Unity, which frees assets that are no longer referenced; the
		/// loaded cache keeps every asset.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		static Object Read(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			byte[] b = File.ReadAllBytes(file);
			switch (Path.GetExtension(file))
			{
				case ".png":
					return new Texture2D(name, BigEndian(b, 16), BigEndian(b, 20));
				case ".wav":
					int byteRate = BitConverter.ToInt32(b, 28);
					int dataSize = BitConverter.ToInt32(b, 40);
					return new AudioClip { name = name, length = (float)dataSize / byteRate };
				case ".prefab":
					return new GameObject(name, false);
				default:
					return new TextAsset { name = name, bytes = b };
			}
		}

		static int BigEndian(byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }
	}

	/// <summary>A real HTTP GET, run in the background.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> request;

		public WWW(string url) { request = client.GetByteArrayAsync(url); }

		public bool isDone => request.IsCompleted;
		public string error => request.IsFaulted ? request.Exception.GetBaseException().Message : null;
		public byte[] bytes => request.IsCompletedSuccessfully ? request.Result : new byte[0];
		public int bytesDownloaded => bytes.Length;
	}
}
