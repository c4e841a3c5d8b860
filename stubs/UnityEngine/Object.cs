// Stand-in for UnityEngine.Object (the Unity engine is not available here): a named engine object
// that is "false" once destroyed, as in Unity.
namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			var go = obj as GameObject;
			if (go != null)
				go.DestroyNow();
			else if (obj is Component)
				((Component)obj).gameObject.RemoveComponent((Component)obj);
			obj.destroyed = true;
		}
	}
}
