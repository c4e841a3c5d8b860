// Stand-in for UnityEngine.Transform: a GameObject's place in the hierarchy, its local position, rotation and scale,
// and the world position and rotation that follow from its parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler(eulers);
			else
				rotation = Quaternion.Euler(eulers) * rotation;
		}

		public Transform parent
		{
			get { return _parent; }
			// Setting parent also keeps the local position, unlike Unity's parent setter, which
			// keeps the world position.
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, localPosition); }
			set {
				if (_parent == null) {
					localPosition = value;
					return;
				}
				var scale = _parent.lossyScale;
				var offset = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		/// <summary>Keeps the local position, as Unity's SetParent(parent, false) does.</summary>
		public void SetParent(Transform parent)
		{
			if (_parent != null)
				_parent.children.Remove(this);
			_parent = parent;
			if (parent != null)
				parent.children.Add(this);
			gameObject.ActiveInHierarchyChanged();
		}

		/// <summary>The child of that name, or a path of names separated by '/'.</summary>
		public Transform Find(string name)
		{
			var current = this;
			foreach (var part in name.Split('/'))
			{
				current = current.children.Find(t => t.gameObject.name == part);
				if (current == null)
					return null;
			}
			return current;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
