// Stand-in for UnityEngine.WP8.ExternalLog: the platform's native log, here the .NET trace listeners.
namespace UnityEngine.WP8
{
	public static class ExternalLog
	{
		public static void Log(string message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}
	}
}
