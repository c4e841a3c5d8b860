// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts of a GameObject whose magic methods
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) PlayerLoop calls by name, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		/// <summary>A component goes by its GameObject's name.</summary>
		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.components.Find(type.IsInstanceOfType);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool awoken, onEnabled;

		public bool enabled
		{
			get { return _enabled; }
			set {
				_enabled = value;
				Refresh();
			}
		}

		/// <summary>Awake once the object is first active; OnEnable and OnDisable as the behaviour comes and goes.</summary>
		internal void Refresh()
		{
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken)
			{
				awoken = true;
				PlayerLoop.Call(this, "Awake");
			}
			if (active && _enabled && !onEnabled)
			{
				onEnabled = true;
				PlayerLoop.Call(this, "OnEnable");
			}
			else if (!(active && _enabled) && onEnabled)
			{
				onEnabled = false;
				if (!active && this is MonoBehaviour)
					((MonoBehaviour)this).StopAllCoroutines();
				PlayerLoop.Call(this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Runs the routine to its first yield now, then on from frame to frame (see Coroutine).</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		/// <summary>Starts the coroutine method of that name, private ones included.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine((IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value }));
		}

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}
	}
}
