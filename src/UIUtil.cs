/*
 * Instantiates UI prefabs under a parent so that the copy keeps the prefab's own RectTransform
 * layout.
 */
using UnityEngine;

public static class UIUtil
{
	public static GameObject Clone(string path, GameObject parent)
	{
		var targetPrefab = Resources.Load<GameObject>(path);
		return Clone(targetPrefab, parent);
	}
	
	public static GameObject Clone(GameObject prefab, GameObject parent)
	{
		var fromRect = prefab.GetComponent<RectTransform>();

		var g = GameObject.Instantiate(prefab);
		var toRect = g.GetComponent<RectTransform>();

		// Reparenting while keeping the world position can change local values, so the prefab's
		// layout is copied onto the clone afterwards.
		toRect.SetParent(parent.transform);

		// copy from prefab
		CopyRectTransform(toRect, fromRect);

		return g;
	}

	public static void CopyRectTransform(RectTransform toRect, RectTransform fromRect)
	{
		toRect.localScale = fromRect.localScale;
		toRect.localEulerAngles = fromRect.localEulerAngles;
		toRect.anchoredPosition3D = fromRect.anchoredPosition3D;
		toRect.anchorMax = fromRect.anchorMax;
		toRect.anchorMin = fromRect.anchorMin;
		// Offsets follow the anchors, and sizeDelta is written last, so the final size is the
		// prefab's sizeDelta.
		toRect.offsetMax = fromRect.offsetMax;
		toRect.offsetMin = fromRect.offsetMin;
		toRect.pivot = fromRect.pivot;
		toRect.sizeDelta = fromRect.sizeDelta;
	}
}
