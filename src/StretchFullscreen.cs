/*
 * Makes its RectTransform fill the parent once in Start, using full-range anchors and zero
 * offsets, then removes itself on the first Update.
 */
using UnityEngine;

public class StretchFullscreen : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		RectTransform rectTransform = this.transform.gameObject.GetComponent<RectTransform>();
		
		rectTransform.anchorMin = new Vector2(0, 0);
		rectTransform.anchorMax = new Vector2(1, 1);
		
		rectTransform.anchoredPosition = new Vector2(0, 0);
		rectTransform.sizeDelta        = new Vector2(0, 0);
	}

    void Update()
    {
        Destroy(this);
    }
}
