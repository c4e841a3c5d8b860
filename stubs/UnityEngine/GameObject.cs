// Stand-in for UnityEngine.GameObject: a named holder of components, kept in the scene list through which
// Find, SendMessage and the frame loop (PlayerLoop) reach it.
using System;
using System.Collections.Generic;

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
		}

		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T>() where T : Component
		{
			var component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			PlayerLoop.Call(component, "Awake");
			var behaviour = component as Behaviour;
			if (activeSelf && behaviour != null && behaviour.enabled)
				PlayerLoop.Call(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var component in components)
				if (component is T)
					return component as T;
			return null;
		}

		/// <summary>Calls OnEnable or OnDisable on the enabled behaviours; an object made inactive stops its coroutines.</summary>
		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			activeSelf = value;
			foreach (var component in components.ToArray())
			{
				var behaviour = component as Behaviour;
				if (behaviour == null || !behaviour.enabled)
					continue;
				if (!value && behaviour is MonoBehaviour)
					((MonoBehaviour)behaviour).StopAllCoroutines();
				PlayerLoop.Call(behaviour, value ? "OnEnable" : "OnDisable");
			}
		}

		public static GameObject Find(string name)
		{
			return scene.Find(go => go.name == name && go.activeSelf);
		}

		/// <summary>Calls the method of that name, private ones included, on every component of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var component in components.ToArray())
				PlayerLoop.Call(component, methodName, value);
		}

		internal void RemoveComponent(Component component)
		{
			if (components.Remove(component))
				PlayerLoop.Call(component, "OnDestroy");
		}

		internal void DestroyNow()
		{
			scene.Remove(this);
			foreach (var component in components.ToArray())
			{
				RemoveComponent(component);
				component.destroyed = true;
			}
		}
	}
}
