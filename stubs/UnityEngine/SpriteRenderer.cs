// Stand-in for Unity's UnityEngine.SpriteRenderer (engine not available here): keeps sprite, colour,
// flip and enabled; draws nothing.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}
}
