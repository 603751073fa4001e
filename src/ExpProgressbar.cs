/*
 * Animates a Slider between fractional progress values and wraps through full bars when values
 * cross whole numbers. OnProgressbarFull takes the integer-part difference as a step count and the
 * GetResidual of each end as the fractions, then hands these to OnProgressbar. OnProgressbar
 * builds a DOTween sequence targeted at this component; each new call and Reset kill the previous
 * one. OnValueChanged shows a value as a whole percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(Slider))]
public class ExpProgressbar : MonoBehaviour
{
	public float DurationFill = 1f;
	public float currentPercent;
	public float nextPercent;
	public int currentLevel = 1;
	public int nextLevel = 2;
	public Text percentLebel;
	private Slider _slider;
	public Slider MySlider
	{
		get
		{
			if (_slider == null)
			{
				_slider = GetComponent<Slider>();
			}
			return _slider;
		}
	}

	public void OnSetValue(float percent)
	{
		if (MySlider != null)
		{
			MySlider.value = percent;
		}
	}

	public void Reset()
	{
		this.DOKill (false);
	}
		
	/// <summary>
	/// With numOfStep 0 the bar tweens straight from curPercent to nextPercent. With steps and
	/// isMinus &gt; 0 it fills to 1, runs numOfStep−1 full 0→1 passes, then goes 0→nextPercent;
	/// with isMinus ≤ 0 it drains the mirrored way. The first leg's time scales with its distance.
	/// Example: DurationFill 1, 2 steps, curPercent 0.25 gives 0.25→1 in 0.75×0.5 = 0.375 s, one
	/// 0.5 s pass, then a full 1 s final leg. A negative numOfStep builds an empty sequence.
	/// </summary>
	public void OnProgressbar(float curPercent, float nextPercent, int numOfStep = 0, int isMinus = 1)
	{
		// Kills earlier tweens on this target so overlapping calls don't fight over the slider;
		// false means a killed tween does not jump to its end value.
		this.DOKill (false);
		Sequence seq = DOTween.Sequence ().SetTarget (this);

		if (numOfStep == 0)
		{
			seq.Append (DOTween.To ((float val) => 
				{
					MySlider.value = val;
				}, curPercent, nextPercent, DurationFill));
		}
		else if (numOfStep > 0)
		{
			float durFactor = DurationFill / numOfStep;

			if (isMinus > 0)
			{
				seq.Append (DOTween.To ((float val) => 
					{
						MySlider.value = val;
					}, curPercent, 1f, Mathf.Abs(1-curPercent) * durFactor));

				for (int i = 0; i < numOfStep - 1; i++)
				{
					seq.Append (DOTween.To ((float val) => 
						{
							MySlider.value = val;
						}, 0f, 1f, durFactor));
				}

				seq.Append (DOTween.To ((float val) => 
					{
						MySlider.value = val;
					}, 0f, nextPercent, DurationFill));
			}
			else
			{
				seq.Append (DOTween.To ((float val) => 
					{
						MySlider.value = val;
					}, curPercent, 0f, curPercent * durFactor));

				for (int i = 0; i < numOfStep - 1; i++)
				{
					seq.Append (DOTween.To ((float val) => 
						{
							MySlider.value = val;
						}, 1f, 0f, durFactor));
				}

				seq.Append (DOTween.To ((float val) => 
					{
						MySlider.value = val;
					},  1f, nextPercent, DurationFill));
			}
		}
	}

	public void OnProgressbarFull(double from, double to)
	{
		double curPercent = from.GetResidual ();
		double nextPercent = to.GetResidual ();

		int fromInt = (int)from;
		int toInt = (int)to;
		// Example: from 2.3 to 4.6 gives integer parts 2 and 4, so num is 2 and minus is 1. The
		// casts truncate toward zero.
		int num = System.Math.Abs (toInt - fromInt);

		int minus = toInt > fromInt ? 1 : -1;

		OnProgressbar ((float)curPercent, (float)nextPercent, num, minus);
	}

	public void OnValueChanged(float val)
	{
		if (percentLebel != null)
		{
			float num = val * 100f;
			// The value is truncated, not rounded, so 0.999 shows "99%".
			percentLebel.text = (int)num +"%";
		}
	}
}
