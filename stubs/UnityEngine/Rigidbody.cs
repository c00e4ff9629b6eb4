// Stand-in for Unity's UnityEngine.Rigidbody (engine not available here): with useGravity on and
// isKinematic off it falls (see Physics).
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;

		internal Vector3 velocity;
	}
}
