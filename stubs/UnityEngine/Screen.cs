// Stand-in for UnityEngine.Screen: a phone's screen held in landscape.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }
	}
}
