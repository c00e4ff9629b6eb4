// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs (plug-in not available here): saves
// through UnityEngine.PlayerPrefs under the same key, the value stored as an obscured string.
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		private const string Secret = "ObscuredPrefsStandIn";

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
			PlayerPrefs.SetString(key, System.Convert.ToBase64String(Encoding.UTF8.GetBytes(Xor(value))));
		}

		// The decoded value, or null when the key is absent or its value is not one this class wrote.
		private static string Read(string key)
		{
			if (!PlayerPrefs.HasKey(key))
				return null;
			try
			{
				return Xor(Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString(key, ""))));
			}
			catch (System.FormatException)
			{
				return null;
			}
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
