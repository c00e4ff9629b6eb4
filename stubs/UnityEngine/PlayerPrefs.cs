// Stand-in for Unity's UnityEngine.PlayerPrefs (engine not available here): int and string values
// kept in memory, read from <persistentDataPath>/PlayerPrefs.txt on first use and written there by
// Save(). File format: one "type<TAB>key<TAB>value" line a key (type i or s; \, tab and line
// breaks escaped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		/// <summary>
		/// Unity's PlayerPrefs also has GetFloat and SetFloat; this stub keeps only ints and
		/// strings.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "i" : "s";
				string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, text.ToString());
		}

		/// <summary>Drops the values in memory; the next access reads the file again.</summary>
		internal static void Forget()
		{
			values = null;
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							Read(line);
						}
					}
				}
				return values;
			}
		}

		private static void Read(string line)
		{
			string[] parts = line.Split('\t');
			if (parts.Length != 3)
			{
				return;
			}
			string key = Unescape(parts[1]);
			string value = Unescape(parts[2]);
			switch (parts[0])
			{
				case "i":
					values[key] = int.Parse(value, CultureInfo.InvariantCulture);
					break;
				default:
					values[key] = value;
					break;
			}
		}

		private static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string text)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length)
				{
					i++;
					result.Append(text[i] == 't' ? '\t' : text[i] == 'n' ? '\n' : text[i] == 'r' ? '\r' : text[i]);
				}
				else
				{
					result.Append(text[i]);
				}
			}
			return result.ToString();
		}
	}
}
