// Stand-in for NGUI's NGUITools helpers and its Localization language list (no localization data is loaded).
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under parent: its local position, rotation and scale kept as local values, on the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			Transform t = go.transform, p = prefab.transform;
			Vector3 pos = p.localPosition, scale = p.localScale;
			Quaternion rot = p.localRotation;
			t.parent = parent.transform;
			t.localPosition = pos; t.localRotation = rot; t.localScale = scale;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

public static class Localization
{
	// Null until a language list is given (the game keeps its own text tables).
	public static string[] knownLanguages;
	static string mLanguage = "English";

	public static string language
	{
		get { return mLanguage; }
		set { if (!string.IsNullOrEmpty(value)) mLanguage = value; }
	}
}
