// Stand-in for UnityEngine.Camera: an orthographic camera (as NGUI's are) looking down its forward axis; screen
// points map to the view of orthographicSize half-height at the screen's aspect.
namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 1f;

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Matrix4x4 cameraToWorldMatrix
		{
			get { return Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1f, 1f, -1f)); }
		}

		public Matrix4x4 worldToCameraMatrix
		{
			get {
				return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f, 1f, -1f))
					* Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(transform.rotation), Vector3.one)
					* Matrix4x4.TRS(Vector3.zero - transform.position, Quaternion.identity, Vector3.one);
			}
		}

		/// <summary>A screen point (pixels, and z as the distance in front of the camera) in the world.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var view = new Vector3((position.x / Screen.width * 2f - 1f) * orthographicSize * aspect, (position.y / Screen.height * 2f - 1f) * orthographicSize, position.z);
			return transform.position + transform.rotation * view;
		}
	}
}
