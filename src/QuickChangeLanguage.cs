/*
 * Cycles the I2 Localization language through the array, wrapping after the last; the first call
 * picks index 1.
 */
using UnityEngine;
using I2.Loc;

public class QuickChangeLanguage : MonoBehaviour {

	public string[] languages;
	private int currentLanguage;

	public void NextLanguage () {
		currentLanguage++;

		if (currentLanguage >= languages.Length) {
			currentLanguage = 0;
		}


		LocalizationManager.CurrentLanguage = languages[currentLanguage];
		Debug.Log("LANGUAGE = " + languages[currentLanguage]);
	}
}
