// Stand-in for Unity's player loop. RunFrame is the one entry added for the host's part (the example and the
// tests): it runs one frame of the given length, delivering the messages that native plug-ins sent
// (UnitySendMessage), calling Start, Update and LateUpdate on the active scene and resuming coroutines.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly Queue<Action> _messages = new Queue<Action>();

		/// <summary>Runs a frame of that length; the mouse buttons given are held down during it.</summary>
		public static void RunFrame(float deltaTime, params int[] mouseButtonsHeld)
		{
			Input.mouseButtonsHeld = mouseButtonsHeld;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			lock (_messages)
				while (_messages.Count > 0)
					_messages.Dequeue()();
			foreach (var behaviour in ActiveBehaviours())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				Call(behaviour, "Update");
			}
			foreach (var behaviour in ActiveBehaviours())
				foreach (var coroutine in behaviour.coroutines.ToArray())
					coroutine.Resume();
			foreach (var behaviour in ActiveBehaviours())
				Call(behaviour, "LateUpdate");
		}

		internal static void Post(Action message)
		{
			lock (_messages)
				_messages.Enqueue(message);
		}

		static List<MonoBehaviour> ActiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in GameObject.scene.ToArray())
				if (go.activeInHierarchy)
					foreach (var component in go.components)
						if (component is MonoBehaviour && ((MonoBehaviour)component).enabled)
							list.Add((MonoBehaviour)component);
			return list;
		}

		/// <summary>
		/// Calls an instance method by name, private ones included, as Unity calls magic methods; as in Unity, an
		/// exception thrown there is logged and the frame goes on.
		/// </summary>
		internal static void Call(object target, string methodName, params object[] args)
		{
			try {
				Invoke(target, methodName, args);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
		}

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace.Split('\n')[0]);
		}

		static void Invoke(object target, string methodName, object[] args)
		{
			for (var type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName)
						continue;
					var parameters = method.GetParameters();
					if (parameters.Length == args.Length)
						method.Invoke(target, args);
					else if (parameters.Length == 0)
						method.Invoke(target, null);
					else
						continue;
					return;
				}
			}
		}
	}
}
