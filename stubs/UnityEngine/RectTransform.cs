// Stand-in for Unity's UnityEngine.RectTransform (engine not available here): a UI object's
// transform; keeps the rectangle values that the code sets.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}
}
