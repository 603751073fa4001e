/*
 * Displays one hero deck slot. It spawns an icon view for the slot's HeroIcon view model, shows
 * the slot number, and reloads the slot when its Id or UserHero changes. StateChanged shows or
 * hides that icon, or for Add and Remove pulses a plus or minus marker over a darkened cover.
 * StateChanged does nothing before an icon exists.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using Tutorial;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HeroDeckSlotView : HeroDeckSlotViewBase
{
#region MVVM

	private const string HeroIconView = "HeroIconDeckSlot";
	public TextMeshProUGUI _TxtIndex;
	public Image _ImgSetting;
	public Image _ImgCover;
	public Sprite _SpritePlus;
	public Sprite _SpriteMinus;

	private static readonly Color ColorCoverInactive = new Color(0, 0, 0, 0);
	/// <summary>
	/// The cover is fully transparent when idle and black at about 70% opacity while a marker
	/// pulses.
	/// </summary>
	private static readonly Color ColorCoverActive = new Color(0, 0, 0, 0.7058824f);
	private GameObject _heroIconObj;
	private Tweener _tweenerSetting;

	private IEnumerator InitView(ViewModel viewModel, Vector3 pos, bool active = false)
	{
		var viewBase = InstantiateView(HeroIconView, viewModel);
		InitTrans(viewBase, pos, active);
		yield return null;
	}

	private void InitViewComplete() {}

	private void InitTrans(Component viewBase, Vector3 pos, bool active)
	{
		var tran = viewBase.transform;
		_heroIconObj = viewBase.gameObject;
		tran.SetParent(this.gameObject.transform);
		tran.localScale = Vector3.one;
		tran.localPosition = pos;
		tran.gameObject.SetActive(active);
		// Puts the icon second in the slot's child order.
		tran.SetSiblingIndex(1);
	}

	public override void HeroIconChanged(HeroIconViewModel arg1)
	{
		base.HeroIconChanged(arg1);
		Observable.FromCoroutine(() => InitView(arg1, Vector3.zero))
			.Subscribe(i => {}, InitViewComplete);
	}

	public override void IdChanged(string arg1)
	{
		if (string.IsNullOrEmpty(arg1)) {return;}
		// long.Parse throws FormatException if a non-empty Id is not numeric.
		HeroDeckSlot.UserHero = DataService<long, UserData>.Instance.Get<UserHero>(long.Parse(arg1));
		this.ExecuteLoadHeroDeckSlot();
	}

	public override void UserHeroChanged(UserHero arg1)
	{
		base.UserHeroChanged(arg1);
		if (arg1 == null) {return;}
		this.ExecuteLoadHeroDeckSlot();
	}

	public override void IndexChanged(int arg1)
	{
		base.IndexChanged(arg1);
		// The stored index is zero-based, so index 0 is shown as "1".
		Utilities.SetText(_TxtIndex, arg1 + 1, "{0}");
	}

	public override void StateChanged(HeroDeckSlotState arg1)
	{
		base.StateChanged(arg1);
		if (_heroIconObj == null) {return;}
		// Any running pulse is stopped before the new state is applied, so an earlier marker does
		// not keep animating.
		CancelSetting();
		switch (arg1) {
			case HeroDeckSlotState.None: case HeroDeckSlotState.Set:
				ViewBase.SetActive(_heroIconObj, arg1 == HeroDeckSlotState.Set);
				break;
			case HeroDeckSlotState.Remove: case HeroDeckSlotState.Add:
				ChangeStateSetting(arg1);
				break;
		}
	}

	private void CancelSetting()
	{
		if (_tweenerSetting == null || _ImgSetting == null || _SpritePlus == null || _SpriteMinus == null) {return;}
		// Resetting to white undoes the alpha left by the fade.
		_ImgSetting.color = Color.white;
		_tweenerSetting.Kill();
		_tweenerSetting = null;
		ViewBase.SetActive(_ImgSetting, false);
		_ImgCover.color = ColorCoverInactive;
	}

	private void ChangeStateSetting(HeroDeckSlotState arg1)
	{
		if (_ImgSetting == null || _SpritePlus == null || _SpriteMinus == null) {return;}
		_ImgSetting.sprite = arg1 == HeroDeckSlotState.Add ? _SpritePlus : _SpriteMinus;
		// Fades the marker's alpha to 0.3 over 0.7 seconds, and with infinite yoyo loops back
		// again, for as long as the tween lives.
		_tweenerSetting = _ImgSetting.DOFade(0.3f, 0.7f).SetEase(Ease.InQuad).SetLoops(-1, LoopType.Yoyo);
		ViewBase.SetActive(_ImgSetting, true);
		_ImgCover.color = ColorCoverActive;
	}

#endregion MVVM
}
