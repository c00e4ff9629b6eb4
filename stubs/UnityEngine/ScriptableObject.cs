// Stand-in for Unity's UnityEngine.ScriptableObject (engine not available here): a data asset; here
// loaded from JSON by Resources.Load.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
