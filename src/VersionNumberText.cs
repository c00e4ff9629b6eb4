using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/*
**
**	This is the way we add the version number on screen. We put this up the top levels of each game version.
**
*/

public class VersionNumberText : MonoBehaviour
{
	[SerializeField]	private Localize cLocalize;
	[SerializeField]	private Text numberTextField;
	[SerializeField]	private string token = "##";

	void Start()
	{
		// Localize the string first
		cLocalize.enabled = true;
		
		// Then set the text
		string versionNumber = App.instance.appConfig.buildVersionAsString;
		// If the localized text has no token, the text is left unchanged.
		numberTextField.text = numberTextField.text.Replace(token, versionNumber);
	}
}
