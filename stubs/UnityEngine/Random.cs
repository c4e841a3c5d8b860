// Stand-in for UnityEngine.Random, over System.Random; InitState seeds it so that runs can repeat.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random _random = new System.Random();

		public static void InitState(int seed)
		{
			_random = new System.Random(seed);
		}

		/// <summary>From min up to but not including max.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? _random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)_random.NextDouble() * (max - min);
		}
	}
}
