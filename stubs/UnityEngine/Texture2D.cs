// Stand-in for UnityEngine.Texture and Texture2D: holds the encoded image it was loaded from (there is no
// renderer here to decode it for).
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		byte[] _data;

		public Texture2D(int width, int height)
		{
		}

		public bool LoadImage(byte[] data)
		{
			_data = data;
			return data != null && data.Length > 0;
		}
	}
}
