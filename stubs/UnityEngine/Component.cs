// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts of a GameObject whose magic methods
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) PlayerLoop calls by name, and coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		/// <summary>A component goes by its GameObject's name.</summary>
		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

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

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}
	}
}
