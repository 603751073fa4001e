/*
 * Keeps two stacked images, laid out alike at Awake, where the front one shows the previous sprite
 * over the newest. Every member does nothing unless both images are assigned.
 */
using UnityEngine;
using UnityEngine.UI;


public class ImageSwitcher : MonoBehaviour
{
	public Image ImageFront;
	public Image ImageBehind;

	public void Awake()
	{
		if (!Validate())
			return;

		RectTransform rtFront	= ImageFront.GetComponent<RectTransform>();
		RectTransform rtBehind	= ImageBehind.GetComponent<RectTransform>();

		if (rtFront != null && rtBehind != null)
		{
			// Copying size, anchors and position places the behind image exactly under the front
			// one.
			rtBehind.sizeDelta			= rtFront.sizeDelta;
			rtBehind.anchorMax			= rtFront.anchorMax;
			rtBehind.anchorMin			= rtFront.anchorMin;
			rtBehind.anchoredPosition	= rtFront.anchoredPosition;
		}
	}

	public Sprite Sprite
	{
		set
		{
			if (!Validate())
				return;

			if (ImageFront.sprite != ImageBehind.sprite)
			{
				ImageFront.sprite = ImageBehind.sprite;
			}

			ImageBehind.sprite = value;

			// The front takes the new sprite at once only when it is empty. Trace: setting A on
			// empty images makes both A. Setting B then leaves front A and behind B. Setting C
			// moves B to the front and puts C behind.
			if (ImageFront.sprite != ImageBehind.sprite && ImageFront.sprite == null)
			{
				ImageFront.sprite = value;
			}
		}
	}

	public void SetNativeSize()
	{
		if (!Validate())
			return;

		ImageFront.SetNativeSize();
		ImageBehind.SetNativeSize();
	}

	bool Validate()
	{
		return ImageBehind != null && ImageFront != null;
	}
}
