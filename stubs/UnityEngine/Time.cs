// Stand-in for UnityEngine.Time: advanced by PlayerLoop.RunFrame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }
	}
}
