// Stand-in for UnityEngine.Debug: writes to the console, as Unity writes to its log.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message, Object context = null)
		{
			Console.WriteLine(message ?? "Null");
		}

		public static void LogWarning(object message, Object context = null)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message, Object context = null)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
