// Stand-in for Unity's value types, statics and assets: colours, vectors, time, input, PlayerPrefs,
// Application, Resources, textures and sprites, and the plain components the scripts touch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black => new Color (0, 0, 0);
		public static Color white => new Color (1, 1, 1);

		public static Color operator / (Color c, float d) => new Color (c.r / d, c.g / d, c.b / d, c.a / d);
		/// <summary>
		/// Channels are compared exactly, unlike Unity, whose Color equality allows a tiny
		/// difference.
		/// </summary>
		public static bool operator == (Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator != (Color x, Color y) => !(x == y);
		public override bool Equals (object o) => o is Color c && this == c;
		public override int GetHashCode () => (r, g, b, a).GetHashCode ();

		public static implicit operator Color32 (Color c) => new Color32 (Byte (c.r), Byte (c.g), Byte (c.b), Byte (c.a));
		static byte Byte (float v) => (byte)Math.Round (Math.Clamp (v, 0f, 1f) * 255f);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public override string ToString () => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int Min (int a, int b) => Math.Min (a, b);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>As in Unity, max is excluded.</summary>
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
	}

	public static class Time
	{
		public static float time;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Engine.keys.Contains (key);
	}

	/// <summary>Ints kept for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) => ints.TryGetValue (key, out int v) ? v : defaultValue;
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application
	{
		public static string productName = "Colouring Book";
		public static string bundleIdentifier = "com.example.colouringbook";
		static string dataPath = Path.Combine (Path.GetTempPath (), "colouringbook");
		/// <summary>The host may point it elsewhere; it is made when first asked for.</summary>
		public static string persistentDataPath { get => Directory.CreateDirectory (dataPath).FullName; set => dataPath = value; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
		public static void Quit () { Engine.quit = true; Debug.Log ("Quit"); }
	}

	/// <summary>Loads the PNG files copied beside the build into Resources/.</summary>
	public static class Resources
	{
		/// <summary>
		/// The type argument is ignored: a found file always gives a Sprite, unlike Unity, which
		/// returns an asset of the asked type.
		/// </summary>
		public static Object Load (string path, Type type)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory (File.ReadAllBytes (file), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			Texture2D texture = new Texture2D (image.Width, image.Height);
			// Rows keep the file's top-first order, while Unity's texture pixels start at the
			// bottom row, so pixel 0 here is the top-left corner.
			for (int i = 0; i < texture.pixels.Length; i++)
				texture.pixels [i] = new Color32 (image.Data [4 * i], image.Data [4 * i + 1], image.Data [4 * i + 2], image.Data [4 * i + 3]);
			return Sprite.Create (texture, new Rect (0, 0, image.Width, image.Height), new Vector2 (0.5f, 0.5f));
		}
	}

	public class Texture2D : Object
	{
		public readonly int width, height;
		internal Color32[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color[] GetPixels () => Array.ConvertAll (pixels, c => (Color)c);
		public void SetPixels (Color[] colors) { pixels = Array.ConvertAll (colors, c => (Color32)c); }
		public Color32[] GetPixels32 () => (Color32[])pixels.Clone ();
		public void SetPixels32 (Color32[] colors) { pixels = (Color32[])colors.Clone (); }
		/// <summary>
		/// Apply does nothing here, unlike Unity, where it uploads the pixels to the GPU; reads and
		/// writes see the same array either way.
		/// </summary>
		public void Apply () { }

		public byte[] EncodeToPNG ()
		{
			byte[] data = new byte[pixels.Length * 4];
			for (int i = 0; i < pixels.Length; i++) {
				data [4 * i] = pixels [i].r;
				data [4 * i + 1] = pixels [i].g;
				data [4 * i + 2] = pixels [i].b;
				data [4 * i + 3] = pixels [i].a;
			}
			using MemoryStream png = new MemoryStream ();
			new StbImageWriteSharp.ImageWriter ().WritePng (data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray ();
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// Rect and pivot are ignored: the sprite always spans the whole texture, unlike Unity,
		/// where rect picks the part shown.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public bool GetBool (string name) => bools.TryGetValue (name, out bool v) && v;
		public void SetBool (string name, bool value) { bools [name] = value; }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class Collider2D : Component { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real GET, done by the time the constructor returns; error holds the failure.</summary>
	public class WWW : IDisposable
	{
		/// <summary>Host setting: when set, every request goes to this address on this machine instead.</summary>
		public static string server;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (5) };
		public readonly string error;
		HttpResponseMessage response;

		public WWW (string url)
		{
			try {
				response = client.GetAsync (server ?? url).Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public void Dispose () { response?.Dispose (); }
	}
}
