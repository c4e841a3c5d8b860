// Stand-in for UnityEngine.Resources and TextAsset: Load reads the file of that name, whatever its extension,
// from the Resources folder that the build copies next to the program (001_InAppPurchase/Resources).
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0)
				return null;
			if (typeof(T) == typeof(TextAsset))
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(files[0]) } as T;
			if (typeof(T) == typeof(Texture2D)) {
				var texture = new Texture2D(2, 2) { name = Path.GetFileName(path) };
				texture.LoadImage(File.ReadAllBytes(files[0]));
				return texture as T;
			}
			return null;
		}
	}
}
