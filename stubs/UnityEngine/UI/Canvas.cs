// Stand-in for Unity's UnityEngine.Canvas (engine not available here): the camera a UI is drawn for.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera;
	}
}
