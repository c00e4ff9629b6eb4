// Stand-in for Unity's UnityEngine.UI.Image (engine not available here): keeps the sprite shown.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
