/*
 * Shows one battle deck. It handles its name, deck switching by swipe or buttons, and its slots
 * laid out across two grid columns. Bind caches the column transforms, and SlotsAdded records each
 * slot view and transform in the order they arrive. FormationTypeChanged then moves the first N
 * slots into column 1 and the rest into column 2, where N depends on the formation.
 * ControlTypeChanged switches between the hero-deck and battle-prepare control panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

public class HeroBattleDeckView : HeroBattleDeckViewBase
{
    public Text _TxtNameDeck;

    public GridLayoutGroup _GridCol1;

    public GridLayoutGroup _GridCol2;

    public GameObject _ObjControlHero;

    public GameObject _ObjControlPrepare;
    public SwipeHandler Swipe;

    public GameObject PreviousButton;
    public GameObject NextButton;
    /// <summary>
    /// Cached in Bind from the two grids, so they must be assigned before FormationTypeChanged
    /// relays slots.
    /// </summary>
    private Transform _transCol1;
    private Transform _transCol2;

    /// <summary>
    /// Both lists share the order in which slots were added, and FormationTypeChanged relies on
    /// that order.
    /// </summary>
    private readonly List<HeroDeckSlotView> _slotViews = new List<HeroDeckSlotView>();
    private readonly List<Transform> _slotTrans = new List<Transform>();


    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
    }


    public override void Bind()
    {
        base.Bind();
        _transCol1 = _GridCol1.transform;
        _transCol2 = _GridCol2.transform;
    }
    public override void AfterBind()
    {
        base.AfterBind();
        // Swipe is optional. A right swipe goes to the previous deck and a left swipe to the next.
        if (Swipe != null)
        {
            Swipe.EventRight = HeroBattleDeck.ExecutePreviousBattleDeck;
            Swipe.EventLeft = HeroBattleDeck.ExecuteNextBattleDeck;
        }
        
    }

    public override void CurrentDeckChanged(int arg1)
    {
        base.CurrentDeckChanged(arg1);
    }

    public override void TotalDeckChanged(int arg1)
    {
        base.TotalDeckChanged(arg1);
    }

    public override void NameDeckChanged(string arg1)
    {
        base.NameDeckChanged(arg1);
        // A null or empty name leaves the previous text and button state unchanged.
        if (string.IsNullOrEmpty(arg1))
        {
            return;
        }
        SetText(_TxtNameDeck, arg1);

        // Raid battles hide both deck-switch buttons. Every other battle type shows them.
        if (Service<UserBattleDeckService>.Instance.CurrentBattleType == MasterBattleType.BattleRaid)
        {
            PreviousButton.SetActive(false);
            NextButton.SetActive(false);
        }
        else
        {
            PreviousButton.SetActive(true);
            NextButton.SetActive(true);
        }
    }

    public override void PagesAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.PagesAdded(view);
    }

    public override void PagesRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.PagesRemoved(view);
        // The removed page's GameObject is destroyed here rather than kept.
        Destroy(view.gameObject);
    }
    public override uFrame.MVVM.Views.ViewBase SlotsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return base.SlotsCreateView(viewModel);
    }

    /// <summary>
    /// Each time the slots view models collection is added to this method will fire so that the view can control creating and destroying views.
    /// </summary>
    public override void SlotsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.SlotsAdded(view);
        // Each added slot gets unit scale and is appended to both lists, which fixes its position
        // in the column split.
        Transform trans = view.transform;
        trans.localScale = Vector3.one;

        var v = view.GetComponent<HeroDeckSlotView>();
        _slotViews.Add(v);
        _slotTrans.Add(trans);
    }

    public override void SlotsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.SlotsRemoved(view);
    }

    public override void FormationTypeChanged(FormationType arg1)
    {
        base.FormationTypeChanged(arg1);

        // A formation change that arrives before any slot exists is dropped. The layout only
        // updates when the formation changes again after slots are added.
        if (_GridCol1 == null || _GridCol2 == null)
        {
            return;
        }
        if (_slotViews.Count < 1)
        {
            return;
        }

        // Number of slots placed in column 1. It stays 2 for any formation not listed.
        int col1Count = 2;
        switch (arg1)
        {
            case FormationType.Basic:
                col1Count = 2;
                break;
            case FormationType.Balanced:
                col1Count = 3;
                break;
            case FormationType.Defensive:
                col1Count = 4;
                break;
            case FormationType.Offensive:
                col1Count = 1;
                break;
        }

        // Uneven splits (1 or 4 in column 1) use zero spacing, while 2 or 3 use 30 units of
        // vertical spacing.
        if (col1Count > 3 || col1Count < 2)
        {
            _GridCol1.spacing = SpacingSmall;
            _GridCol2.spacing = SpacingSmall;
        }
        else
        {
            _GridCol1.spacing = SpacingMedium;
            _GridCol2.spacing = SpacingMedium;
        }

        // For example, Balanced with five slots puts slots 0 to 2 in column 1 and slots 3 and 4 in
        // column 2. SetAsLastSibling keeps them in list order.
        for (int i = 0; i < col1Count; i++)
        {
            Transform trans = _slotTrans[i];
            trans.SetParent(_transCol1);
            trans.localScale = Vector3.one;
            trans.SetAsLastSibling();
        }

        for (int i = col1Count; i < _slotTrans.Count; i++)
        {
            Transform trans = _slotTrans[i];
            trans.SetParent(_transCol2);
            trans.localScale = Vector3.one;
            trans.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Shared spacing presets for the two grids.
    /// </summary>
    private static readonly Vector2 SpacingSmall = new Vector2(0, 0);
    private static readonly Vector2 SpacingMedium = new Vector2(0, 30);

    public override void ControlTypeChanged(DeckControlType arg1)
    {
        base.ControlTypeChanged(arg1);
        // At most one panel is active. A control type other than these two hides both.
        SetActive(_ObjControlHero, arg1 == DeckControlType.HeroDeck);
        SetActive(_ObjControlPrepare, arg1 == DeckControlType.HeroDeckBattlePrepare);
    }
}
