/*
 * A full-size overlay cloned from a Resources prefab, created hidden under a parent and toggled
 * with Show and Hide.
 */
using UnityEngine;

public class LoadingNonUFrame : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The clone starts inactive, so callers must call Show. Anchors 0 to 1 with a zero sizeDelta
    /// stretch it over the parent's rect.
    /// </summary>
    public static LoadingNonUFrame Load(GameObject parent)
    {
        var prefab = Resources.Load<GameObject>("Prefabs/LoadingNonUFrame");
        var prefabClone = Object.Instantiate<GameObject>(prefab);
        prefabClone.SetActive(false);
        prefabClone.transform.SetParent(parent.transform);
        prefabClone.transform.localPosition = Vector3.zero;
        prefabClone.transform.localScale = Vector3.one;
        var rectTransform = prefabClone.GetComponent<RectTransform>();
        rectTransform.anchorMin = new Vector2(0, 0);
        rectTransform.anchorMax = new Vector2(1, 1);
        rectTransform.sizeDelta = new Vector2(0, 0);

        return prefabClone.GetComponent<LoadingNonUFrame>();
    }
}
