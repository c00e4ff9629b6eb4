// Stand-in for Unity's UnityEngine.Random (engine not available here): Range (int: max excluded;
// float: max included) and value, from one seedable generator.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}

		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}
}
