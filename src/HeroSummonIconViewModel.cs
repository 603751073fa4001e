/*
 * Subclasses HeroSummonIconViewModelBase, adding only an empty public parameterless constructor.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroSummonIconViewModel : HeroSummonIconViewModelBase
{				
	public HeroSummonIconViewModel()
	{
	}
}
