// Stand-in for I2 Localization's Localize component (plug-in not available here): shows its term,
// translated into the current language, in the Text on its object when enabled and whenever the
// language changes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public class Localize : MonoBehaviour
	{
		private static readonly List<Localize> active = new List<Localize>();

		/// <summary>The term shown (serialized).</summary>
		public string Term;

		public void SetTerm(string term)
		{
			Term = term;
			OnLocalize();
		}

		private void OnEnable()
		{
			if (!active.Contains(this))
				active.Add(this);
			OnLocalize();
		}

		private void OnDisable()
		{
			active.Remove(this);
		}

		internal static void RefreshAll()
		{
			active.RemoveAll(l => l == null);
			foreach (Localize l in active.ToArray())
				l.OnLocalize();
		}

		// Writes the translation of Term into the Text on this object; an empty or unknown term
		// leaves the text as it is.
		private void OnLocalize()
		{
			string translation = LocalizationManager.GetTranslation(Term);
			if (translation == null)
				return;
			Text text = GetComponent<Text>();
			if (text != null)
				text.text = translation;
		}
	}
}
