// Stand-in for UnityEngine.GameObject: a named holder of components with a Transform, kept in the scene list
// through which Find, SendMessage and the frame loop (PlayerLoop) reach it. As in Unity, a behaviour gets Awake
// when its object is first active in the hierarchy, and OnEnable/OnDisable as it comes and goes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public int layer { get; set; }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObject = this;
			components.Add(component);
			ActiveInHierarchyChanged();
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>This object's components of that type, then its children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			return Hierarchy().Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		/// <summary>Calls OnEnable or OnDisable on the behaviours below that come or go; those that go stop their coroutines.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			ActiveInHierarchyChanged();
		}

		public static GameObject Find(string name)
		{
			return scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>Calls the method of that name, private ones included, on every component of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var component in components.ToArray())
				PlayerLoop.Call(component, methodName, value);
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (var child in transform.children.ToArray())
				foreach (var go in child.gameObject.Hierarchy())
					yield return go;
		}

		internal void ActiveInHierarchyChanged()
		{
			if (transform == null)
				return;
			foreach (var go in Hierarchy())
				foreach (var behaviour in go.components.OfType<Behaviour>().ToArray())
					behaviour.Refresh();
		}

		internal void RemoveComponent(Component component)
		{
			var behaviour = component as Behaviour;
			if (behaviour != null && behaviour.onEnabled)
				PlayerLoop.Call(behaviour, "OnDisable");
			if (components.Remove(component) && behaviour != null && behaviour.awoken)
				PlayerLoop.Call(component, "OnDestroy");
		}

		internal void DestroyNow()
		{
			transform.SetParent(null);
			foreach (var go in Hierarchy().ToArray())
			{
				scene.Remove(go);
				foreach (var component in go.components.ToArray())
				{
					go.RemoveComponent(component);
					component.destroyed = true;
				}
				go.destroyed = true;
			}
		}
	}
}
