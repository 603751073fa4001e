/*
 * Builds the hero deck screen. It places a hero list view for the deck's HeroBox, taken from a
 * shared preloaded view or instantiated from a prefab, and sizes it to a holder. It also spawns
 * the battle deck view as the first child. Becoming visible sets the list's description and loads
 * the deck, and show and close fade the shared list in or stop its fade.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Tutorial;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

public class HeroDeckView : HeroDeckViewBase
{
#region MVVM

	private const string HeroBoxForDeck = "HeroBoxForDeck";
	public GameObject goHeroBoxPrefab;
	public RectTransform transHeroBoxHolder;

	private Tweener _tweener;
	private CanvasGroup _canvasGroup;
	[HideInInspector]
	public ViewBase HeroBoxView;

	public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);
		if (arg1 == false) {return;}
		if (HeroDeck.HeroBox != null)
		{
			// Loads the localized text under the key formed from the constant and "_1".
			HeroDeck.HeroBox.BoxDescription = Localize.Get(HeroBoxForDeck + "_1");
			HeroDeck.HeroBox.IsUseCustomList = false;
		}
		HeroDeck.Execute(new InitCommonModelCommand());
		ExecuteLoadHeroDeck();
		this.Delay(0.7f, () =>
		{
			TutorialTriggers.Set(TutorialTrigger.ShowEditDeckScreen);
		});
	}

	public override void AfterShow()
	{
		base.AfterShow();
		// The fade runs only when a shared list view was found in HeroBoxChanged and the hero box
		// belongs to this deck.
		if (HeroDeck.HeroBox != null && HeroBoxView != null && HeroDeck.HeroBox.ParentModel == HeroDeck)
		{
			if (_tweener != null) {_tweener.Kill();}
			Utilities.SetActiveCanvasGroup(_canvasGroup, false);
			// Tweens alpha from 0 to 1 over the transition duration. The group is switched off
			// first and switched back on by the completion callback.
			_tweener = DOTween.To(val => _canvasGroup.alpha = val, 0, 1, GameDefine.TRANSITION_DURATION).OnComplete(() => {Utilities.SetActiveCanvasGroup(_canvasGroup, true);});
		}
	}

	public override void BeforeClose()
	{
		base.BeforeClose();
		if (HeroDeck.HeroBox != null && HeroBoxView != null && HeroDeck.HeroBox.ParentModel == HeroDeck)
		{
			// Kills the running fade so its completion callback cannot switch the group back on
			// after closing.
			if (_tweener != null) {_tweener.Kill();}
			Utilities.SetActiveCanvasGroup(_canvasGroup, false);
		}
	}

	public override void HeroBoxChanged(HeroBoxViewModel arg1)
	{
		if (arg1 == null) {return;}
		var holder = transHeroBoxHolder == null ? transform.GetComponent<RectTransform>() : transHeroBoxHolder;

		HeroBoxView = (LayerManagerViewModel.GetCommonView(PreloadScreenEnum.HeroBoxViewModel) as HeroBoxView);
		if (HeroBoxView != null)
		{
			SetSize(HeroBoxView);
			// Only a shared view's canvas group is cached, and only the first time.
			if (_canvasGroup == null) {_canvasGroup = HeroBoxView.GetComponent<CanvasGroup>();}
		}
		else
		{
			// The prefab is looked up from the view model only once and kept in the field.
			if (goHeroBoxPrefab == null) {goHeroBoxPrefab = ViewService.ViewResolver.FindView(arg1);}
			var viewBase = ViewBase.InitView(this, goHeroBoxPrefab, arg1, Vector3.zero, Vector3.one, holder, true);
			SetSize(viewBase);
		}
	}

	private void SetSize(ViewBase viewBase)
	{
		if (viewBase != null)
		{
			var holder = transHeroBoxHolder == null ? gameObject.transform.GetComponent<RectTransform>() : transHeroBoxHolder;
			var heroBoxRec = viewBase.transform.GetComponent<RectTransform>();
			// The hero list copies the holder's size, and its position unless it is the holder's child,
			// so it fills the holder's area.
			heroBoxRec.anchoredPosition = heroBoxRec.parent == holder ? Vector2.zero : holder.anchoredPosition;
			heroBoxRec.sizeDelta = holder.sizeDelta;
		}
	}

	public override void BattleDeckChanged(HeroBattleDeckViewModel arg1)
	{
		base.BattleDeckChanged(arg1);
		// After the coroutine completes, the battle deck's load command runs.
		Observable.FromCoroutine(() => InitBattleDeckView(arg1, Vector3.zero))
			.Subscribe(i => {}, HeroDeck.BattleDeck.ExecuteLoadBattleDeck);
	}

	private IEnumerator InitBattleDeckView(ViewModel viewModel, Vector3 pos, bool active = true)
	{
		var viewBase = InstantiateView(viewModel);
		InitTrans(viewBase, pos, active);
		yield return null;
	}

	private void InitTrans(Component viewBase, Vector3 pos, bool active)
	{
		var tran = viewBase.transform;
		tran.SetParent(gameObject.transform);
		tran.localScale = Vector3.one;
		tran.localPosition = pos;
		// Index 0 puts the battle deck first among this view's children.
		tran.SetSiblingIndex(0);
		tran.gameObject.SetActive(active);
	}

#endregion MVVM
}
