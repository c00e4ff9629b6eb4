// Stand-in for Unity's UnityEngine.UI.GridLayoutGroup (engine not available here): lays out nothing.
namespace UnityEngine.UI
{
	public class GridLayoutGroup : MonoBehaviour
	{
	}
}
