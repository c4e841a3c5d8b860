using System;

namespace Seltalio.Plugins.Utility
{
    public static class UtilWP8
	{
		/// <summary>
		/// Unimplemented version that does nothing.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
        public static void ShowOKMessageBox(string title, string message)
        {
        }

		public static void ShowOKCancelMessageBoxWithCallback(string title, string message, Action<string> callback)
		{
		}


		public static void ShowOKMessageBoxWithCallback(string title, string message, Action<string> callback)
		{
		}
    }
}
