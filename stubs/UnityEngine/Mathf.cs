// Stand-in for UnityEngine.Mathf: the real math, in floats.
namespace UnityEngine
{
	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}
	}
}
