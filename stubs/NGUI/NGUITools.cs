// Stand-in for NGUI's NGUITools: only the helpers the game calls.
using UnityEngine;

public static class NGUITools
{
	/// <summary>A clone of the prefab as the parent's child, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = Object.Instantiate(prefab);
		go.transform.SetParent(parent.transform);
		go.layer = parent.layer;
		return go;
	}

	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	/// <summary>Sets the object and all below it active or not.</summary>
	public static void SetActiveRecursively(GameObject go, bool state)
	{
		foreach (Transform child in go.transform)
			SetActiveRecursively(child.gameObject, state);
		go.SetActive(state);
	}

	/// <summary>A new widget child of the object.</summary>
	public static UIWidget AddWidget(GameObject go)
	{
		var child = new GameObject("Widget");
		child.transform.SetParent(go.transform);
		child.layer = go.layer;
		return child.AddComponent<UIWidget>();
	}
}
