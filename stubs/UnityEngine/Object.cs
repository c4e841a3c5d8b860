// Stand-in for UnityEngine.Object (the Unity engine is not available here): a named engine object that is "false"
// once destroyed, as in Unity; Instantiate clones a GameObject with its children and components, as prefabs do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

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

		/// <summary>The old name of Destroy.</summary>
		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public int GetInstanceID()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>The live components of that type in the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return GameObject.scene.ToArray().SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = Instantiate(original);
			var go = clone as GameObject ?? ((Component)clone).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Clones the object's GameObject with its children and components: fields are copied (delegates are not, as
		/// Unity does not serialize them) and references into the original hierarchy point into the clone. The clones
		/// get Awake once they are active, after their fields are set.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (!(original is GameObject) && !(original is Component)) {
				var copy = (T)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var root = CloneHierarchy(source, null, map);
			foreach (var component in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(component, Remap(field.GetValue(component), map));
			root.name = source.name + "(Clone)";
			root.SetActive(source.activeSelf);
			return (T)map[original];
		}

		static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name) { layer = source.layer };
			if (parent == null)
				clone.SetActive(false);
			else {
				clone.SetActive(source.activeSelf);
				clone.transform.SetParent(parent);
			}
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (var component in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				var behaviour = copy as Behaviour;
				if (behaviour != null)
					behaviour.awoken = behaviour.onEnabled = false;
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).coroutines = new List<Coroutine>();
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in source.transform)
				CloneHierarchy(child.gameObject, clone.transform, map);
			return clone;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Delegate)
				return null;
			if (value is Object && map.TryGetValue((Object)value, out mapped))
				return mapped;
			var array = value as Object[];
			if (array == null)
				return value;
			var copy = (Object[])array.Clone();
			for (int i = 0; i < copy.Length; i++)
				if (copy[i] != null && map.TryGetValue(copy[i], out mapped))
					copy[i] = mapped;
			return copy;
		}
	}
}
