// Stand-in for Unity's UnityEngine.Vector2Int (engine not available here): a 2D integer vector.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Vector2Int
	{
		public int x;
		public int y;

		public Vector2Int(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector2Int v)
		{
			return new Vector2(v.x, v.y);
		}
	}
}
