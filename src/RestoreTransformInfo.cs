/*
 * Moves a UI object under a temporary parent and later puts it back as it was. ChangeParent
 * records the object's RectTransform layout, its sibling index and its original parent. It then
 * switches off any grid, horizontal or vertical layout group on that parent and reparents the
 * object. The returned instance is the only record of that state. Restore must be called on that
 * same instance to reapply the record and switch the parent's layout groups back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestoreTransformInfo
{
	public GameObject Obj;
	public GameObject Parent;
	public Vector3 Position;
	public Vector3 LocalScale;
	public Vector3 LocalEulerAngles;
	public Vector3 AnchoredPosition3D;
	public Vector2 AnchorMax;
	public Vector2 AnchorMin;
	public Vector2 OffsetMax;
	public Vector2 OffsetMin;
	public Vector2 Pivot;
	public Vector2 SizeDelta;
	public int SiblingIndex;
	public GridLayoutGroup ParentGridLayout;
	public HorizontalLayoutGroup ParentHorizontalLayout;
	public VerticalLayoutGroup VerticalLayoutGroup;

	/// <summary>
	/// Requires obj to have a RectTransform that already has a parent. The parent's layout groups
	/// are disabled before the move so they stop rearranging the remaining siblings until Restore
	/// runs.
	/// </summary>
	public static RestoreTransformInfo ChangeParent(GameObject obj, GameObject newParent)
	{
		RectTransform rectTransform = obj.GetComponent<RectTransform>();
		GameObject parent = rectTransform.parent.gameObject;

		RestoreTransformInfo restoreInfo = new RestoreTransformInfo();
		restoreInfo.Obj = obj;
		restoreInfo.Parent = parent;
		restoreInfo.Position = rectTransform.position;
		restoreInfo.LocalScale = rectTransform.localScale;
		restoreInfo.LocalEulerAngles = rectTransform.localEulerAngles;
		restoreInfo.AnchoredPosition3D = rectTransform.anchoredPosition3D;
		restoreInfo.AnchorMax = rectTransform.anchorMax;
		restoreInfo.AnchorMin = rectTransform.anchorMin;
		restoreInfo.OffsetMax = rectTransform.offsetMax;
		restoreInfo.OffsetMin = rectTransform.offsetMin;
		restoreInfo.Pivot = rectTransform.pivot;
		restoreInfo.SizeDelta = rectTransform.sizeDelta;
		restoreInfo.SiblingIndex = rectTransform.GetSiblingIndex();
		restoreInfo.ParentGridLayout = parent.GetComponent<GridLayoutGroup>();
		restoreInfo.ParentHorizontalLayout = parent.GetComponent<HorizontalLayoutGroup>();
		restoreInfo.VerticalLayoutGroup = parent.GetComponent<VerticalLayoutGroup>();
		if (restoreInfo.ParentGridLayout != null)
		{
			restoreInfo.ParentGridLayout.enabled = false;
		}

		if (restoreInfo.ParentHorizontalLayout != null)
		{
			restoreInfo.ParentHorizontalLayout.enabled = false;
		}

		if (restoreInfo.VerticalLayoutGroup != null) {
			restoreInfo.VerticalLayoutGroup.enabled = false;
		}

		rectTransform.SetParent(newParent.transform);
		// Writes back the recorded world position so the object keeps its place on screen under
		// the new parent.
		rectTransform.position = restoreInfo.Position;
		return restoreInfo;
	}

	public void Restore()
	{
		if (Obj == null)
			return;
		RectTransform rectTransform = Obj.GetComponent<RectTransform>();
		if (rectTransform == null)
			return;

		// Precondition: the original parent must still exist when Restore runs.
		rectTransform.SetParent(Parent.transform);
		rectTransform.localScale = LocalScale;
		rectTransform.localEulerAngles = LocalEulerAngles;
		// Local values are restored instead of the world Position. They are relative to the
		// original parent, so they reproduce the object's layout there.
		rectTransform.anchoredPosition3D = AnchoredPosition3D;
		rectTransform.anchorMax = AnchorMax;
		rectTransform.anchorMin = AnchorMin;
		rectTransform.offsetMax = OffsetMax;
		rectTransform.offsetMin = OffsetMin;
		rectTransform.pivot = Pivot;
		rectTransform.sizeDelta = SizeDelta;
		// Returns the object to its old slot among the parent's children, which sets its order
		// once the layout group is enabled again.
		rectTransform.SetSiblingIndex(SiblingIndex);
		if (ParentGridLayout != null)
		{
			ParentGridLayout.enabled = true;
		}

		if (ParentHorizontalLayout != null)
		{
			ParentHorizontalLayout.enabled = true;
		}

		if (VerticalLayoutGroup != null) {
			VerticalLayoutGroup.enabled = true;
		}
	}
}
