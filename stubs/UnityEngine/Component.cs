// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts of a GameObject whose magic methods
// (Awake, OnEnable, Start, Update, LateUpdate, OnDestroy) PlayerLoop calls by name.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}
}
