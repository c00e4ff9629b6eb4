// Stand-in for Unity's UnityEngine.Cursor (engine not available here): whether the mouse pointer shows.
namespace UnityEngine
{
	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}
}
