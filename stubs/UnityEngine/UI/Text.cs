// Stand-in for Unity's UnityEngine.UI.Text (engine not available here): keeps the text shown.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
