// Stand-in for the Unity engine's screen, input, IMGUI and device types (UnityEngine.Screen, Input,
// KeyCode, GUI, GUILayout, GUISkin, GUIStyle, GUIText, Handheld, PlayerPrefs). What a frame draws is
// kept in Host.drawn; a button answers the frame's click inside its rect.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum KeyCode
	{
		Escape = 27,
		F = 102
	}

	// Keys down, held and up come from the frame's input; a tap or click also counts as anyKeyDown.
	public static class Input
	{
		public static bool anyKeyDown => Host.keysDown.Count > 0 || Host.click != null;

		public static bool GetKey (KeyCode key) => Host.keysHeld.Contains (key);

		public static bool GetKeyUp (KeyCode key) => Host.keysUp.Contains (key);
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle[] customStyles;
	}

	public class GUIText : Behaviour
	{
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();

		public static void DrawTexture (Rect position, Texture image) => Host.drawn.Add (new Host.Drawn (image?.name, position, false));

		public static bool Button (Rect position, string text, GUIStyle style) => Host.Button (style.name, position);
	}

	public static class GUILayout
	{
		// Laid out at the top left, at the image's size.
		public static bool Button (Texture image) => Host.Button (image?.name, new Rect (0, 0, image?.width ?? 0, image?.height ?? 0));
	}

	public enum AndroidActivityIndicatorStyle
	{
		InversedSmall = 3
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) => Debug.Log ("Spinner style " + style);

		public static void StartActivityIndicator () => Debug.Log ("Spinner started");
	}

	// Kept in memory; Save writes them to PlayerPrefs.txt in the working folder, which the next run
	// reads back, as on a device.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		internal static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (System.IO.File.Exists (File))
						foreach (string[] f in System.IO.File.ReadAllLines (File).Select (l => l.Split ('\t', 3)))
							values [f [0]] = f [1] == "int" ? int.Parse (f [2]) : f [2];
				}
				return values;
			}
			set => values = value;
		}

		public static int GetInt (string key) => Values.TryGetValue (key, out object v) && v is int i ? i : 0;

		public static void SetInt (string key, int value) => Values [key] = value;

		public static string GetString (string key) => Values.TryGetValue (key, out object v) && v is string s ? s : "";

		public static void SetString (string key, string value) => Values [key] = value;

		public static void Save () => System.IO.File.WriteAllLines (File, Values.Select (kv => $"{kv.Key}\t{(kv.Value is int ? "int" : "string")}\t{kv.Value}"));
	}
}

namespace UnityEngine.SocialPlatforms
{
	// The menu names this namespace and uses nothing in it.
	internal static class Unused
	{
	}
}

namespace UnityEngine.UI
{
	// The menu names this namespace and uses nothing in it.
	internal static class Unused
	{
	}
}
