// Stand-in for Unity's UnityEngine.LayerMask (engine not available here): a set of layers as bits.
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
	}
}
