// Stand-in for UnityEngine.Time: advanced by PlayerLoop.RunFrame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }

		static readonly System.Diagnostics.Stopwatch _sinceStartup = System.Diagnostics.Stopwatch.StartNew();

		/// <summary>Real seconds since the program started, whatever the frames.</summary>
		public static float realtimeSinceStartup
		{
			get { return (float)_sinceStartup.Elapsed.TotalSeconds; }
		}
	}
}
