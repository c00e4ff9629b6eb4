// Stand-in for Unity's UnityEngine.Collider (engine not available here): a box of the given size
// (scaled with the object) around its transform's position; see Physics for the triggers.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position;
			Vector3 b = other.transform.position;
			Vector3 aHalf = HalfExtents();
			Vector3 bHalf = other.HalfExtents();
			return System.Math.Abs(a.x - b.x) < aHalf.x + bHalf.x
				&& System.Math.Abs(a.y - b.y) < aHalf.y + bHalf.y
				&& System.Math.Abs(a.z - b.z) < aHalf.z + bHalf.z;
		}

		private Vector3 HalfExtents()
		{
			Vector3 scaled = Vector3.Scale(size, transform.lossyScale);
			return new Vector3(System.Math.Abs(scaled.x) / 2f, System.Math.Abs(scaled.y) / 2f, System.Math.Abs(scaled.z) / 2f);
		}
	}
}
