// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs (plug-in not available here): saves
// through UnityEngine.PlayerPrefs under the same key, the value stored as an obscured string with a
// check of its own beside it. A saved value that fails its check was altered outside the game: it
// reads as the default and is reported, for SavedValueAlterationDetector.
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		private const string Secret = "ObscuredPrefsStandIn";

		/// <summary>Set once a read finds a saved value altered outside the game (cleared by a new run).</summary>
		internal static bool alterationReported;

		public static void SetInt(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Write(key, value.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Write(key, value ?? "");
		public static void SetBool(string key, bool value) => Write(key, value ? "1" : "0");

		public static int GetInt(string key, int defaultValue = 0)
		{
			string s = Read(key);
			return s != null && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string s = Read(key);
			return s != null && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Read(key) ?? defaultValue;
		}

		public static bool GetBool(string key, bool defaultValue = false)
		{
			string s = Read(key);
			return s == null ? defaultValue : s == "1";
		}

		public static bool HasKey(string key) => PlayerPrefs.HasKey(key);

		public static void DeleteKey(string key) => PlayerPrefs.DeleteKey(key);

		private static void Write(string key, string value)
		{
			PlayerPrefs.SetString(key, System.Convert.ToBase64String(Encoding.UTF8.GetBytes(Xor(value))) + ":" + Check(key, value));
		}

		// The decoded value, or null when the key is absent or its value is not one this class wrote
		// (then reported as altered).
		private static string Read(string key)
		{
			if (!PlayerPrefs.HasKey(key))
				return null;
			string saved = PlayerPrefs.GetString(key, "");
			int cut = saved.LastIndexOf(':');
			string value = null;
			try
			{
				if (cut > 0)
					value = Xor(Encoding.UTF8.GetString(System.Convert.FromBase64String(saved.Substring(0, cut))));
			}
			catch (System.FormatException)
			{
			}
			if (value == null || saved.Substring(cut + 1) != Check(key, value))
			{
				alterationReported = true;
				return null;
			}
			return value;
		}

		// A 32-bit FNV-1a hash of the secret, key and value.
		private static string Check(string key, string value)
		{
			uint hash = 2166136261;
			foreach (char c in Secret + key + "\n" + value)
				hash = (hash ^ c) * 16777619;
			return hash.ToString("x8", CultureInfo.InvariantCulture);
		}

		private static string Xor(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
				sb.Append((char)(s[i] ^ Secret[i % Secret.Length]));
			return sb.ToString();
		}
	}
}
