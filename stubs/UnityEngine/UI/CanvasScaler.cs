// Stand-in for Unity's UnityEngine.UI.CanvasScaler (engine not available here): keeps the scaling
// settings the code sets.
namespace UnityEngine.UI
{
	public class CanvasScaler : MonoBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800f, 600f);
		public float referencePixelsPerUnit = 100f;
		public float matchWidthOrHeight;
	}
}
