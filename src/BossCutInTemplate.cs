/*
 * Holds the cut-in's animator helper and swaps its name and nickname sprites, skipping whichever
 * renderer isn't assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BossCutInTemplate : MonoBehaviour
{
	public AnimatorHelper Animator;
    public SpriteRenderer ImageName;
	public SpriteRenderer ImageNickname;

	public void SetName(Sprite sprite)
	{
		if (ImageName != null)
			ImageName.sprite = sprite;
	}

	public void SetNickname(Sprite sprite)
	{
		if(ImageNickname != null)
			ImageNickname.sprite = sprite;
	}

	private void Destroy()
	{
		ImageName.sprite = null;
		ImageNickname.sprite = null;
	}
}
