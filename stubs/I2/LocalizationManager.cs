// Stand-in for I2 Localization's LocalizationManager (plug-in not available here): reads the terms
// from Resources/I2Languages.tsv beside the program on first use (first row: "Key", then one column
// a language; every other row: a term, then its translations; tab separated; "\n" in a cell is a
// line break) and keeps the current language.
using System.Collections.Generic;
using System.IO;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		private static List<string> languages;
		private static Dictionary<string, string[]> terms;
		private static string currentLanguage;

		public static string CurrentLanguage
		{
			get { Load(); return currentLanguage; }
			set
			{
				Load();
				if (value == null || !languages.Contains(value) || value == currentLanguage)
					return;
				currentLanguage = value;
				Localize.RefreshAll();
			}
		}

		public static bool HasLanguage(string language)
		{
			Load();
			return language != null && languages.Contains(language);
		}

		/// <summary>The term's text in the current language, or null for an unknown term.</summary>
		public static string GetTranslation(string term)
		{
			Load();
			if (term == null || !terms.TryGetValue(term, out string[] row))
				return null;
			int column = languages.IndexOf(currentLanguage);
			return column >= 0 && column < row.Length ? row[column] : "";
		}

		private static void Load()
		{
			if (languages != null)
				return;
			languages = new List<string>();
			terms = new Dictionary<string, string[]>();
			currentLanguage = "";
			string path = System.AppContext.BaseDirectory + "/Resources/I2Languages.tsv";
			if (!File.Exists(path))
				return;
			string[] lines = File.ReadAllLines(path);
			for (int i = 0; i < lines.Length; i++)
			{
				string[] cells = lines[i].TrimEnd('\r').Split('\t');
				if (i == 0)
				{
					for (int c = 1; c < cells.Length; c++)
						languages.Add(cells[c]);
					continue;
				}
				if (cells[0].Length == 0)
					continue;
				string[] row = new string[cells.Length - 1];
				for (int c = 1; c < cells.Length; c++)
					row[c - 1] = cells[c].Replace("\\n", "\n");
				terms[cells[0]] = row;
			}
			if (languages.Count > 0)
				currentLanguage = languages[0];
		}
	}
}
