/*
 * Shows a player's hero deck in a multiplayer room and lays its hero icons out by formation. On
 * the first AfterBind, and on each later show, it writes the multi battle type and deck index into
 * the shared UserBattleDeckService and runs the load command. When that command completes,
 * LoadPanelDeckDataExecuted fetches the deck for the slot index and moves every hero icon to the
 * matching slot transform of the deck's formation. The buttons open the equip screen, or open the
 * deck screen after pointing the deck service at this panel's slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMultiPanelDeckView : PlayerMultiPanelDeckViewBase
{
    public RectTransform[] FormationBasicSlots;
    public RectTransform[] FormationBalancedSlots;
    public RectTransform[] FormationOffensiveSlots;
    public RectTransform[] FormationDefensiveSlots;

    public GameObject PlayerMultiHeroIcon;

    public BattleMultiDeckType FormationType;
    public int Slot;

    public override uFrame.MVVM.Views.ViewBase HeroIconsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return InstantiateView(PlayerMultiHeroIcon, viewModel);
    }

    public override void HeroIconsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }

    public override void HeroIconsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        Destroy(view.gameObject);
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // IsInited on the view model makes this first load happen once; later reloads come from
        // VisibleChanged.
        if (!PlayerMultiPanelDeck.IsInited)
        {
            LoadWhenInitDone();
            PlayerMultiPanelDeck.IsInited = true;
        }
    }

    private void LoadWhenInitDone()
    {
        PlayerMultiPanelDeck.FormationType = FormationType;
        Service<UserBattleDeckService>.Instance.CurrentBattleType = MasterBattleType.BattleMulti;
        // Index is reset to 0 on every load, even though BtnDeckPress sets it to Slot before
        // opening the deck screen.
        Service<UserBattleDeckService>.Instance.Index = 0;
        Service<UserBattleDeckService>.Instance.IsReviewAllDeck = false;
        PlayerMultiPanelDeck.SlotIndex = Slot;

        PlayerMultiPanelDeck.ExecuteLoadPanelDeckData();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (PlayerMultiPanelDeck.IsInited)
        {
            if (arg1)
            {
                LoadWhenInitDone();
            }
        }
    }

    public void BtnEquipPress()
    {
        this.Publish(new OpenScreenCommand() { ContentType = typeof(EquippedHeroViewModel) });
    }

    public void BtnDeckPress()
    {
        Service<UserBattleDeckService>.Instance.Index = Slot;
        this.Publish(new OpenScreenCommand() { ContentType = typeof(HeroDeckViewModel) });
    }

    public override void LoadPanelDeckDataExecuted(LoadPanelDeckDataCommand command)
    {
        base.LoadPanelDeckDataExecuted(command);
        var deck = Service<UserBattleDeckService>.Instance.GetUserDeckByBattleTypeAndIndex(
            Service<UserBattleDeckService>.Instance.CurrentBattleType, PlayerMultiPanelDeck.SlotIndex);
        if (deck == null)
        {
            return;
        }
        var postions = GetPostionsByFormationType(deck.UserFormation.MasterFormation.Type);
        // Icon i goes to slot i of the chosen array, so each formation array needs at least as
        // many entries as there are hero icons; with 5 icons and a 4-entry array, the fifth lookup
        // is out of range.
        for (int i = 0; i < PlayerMultiPanelDeck.HeroIcons.Count; i++)
        {
            var _heroIcon = PlayerMultiPanelDeck.HeroIcons[i];

            _heroIcon.ExecuteUpdatePosition(postions[i].localPosition);
        }
    }

    private RectTransform[] GetPostionsByFormationType(global::FormationType type)
    {
        switch (type)
        {
            case global::FormationType.Basic:
                return FormationBasicSlots;
            case global::FormationType.Balanced:
                return FormationBalancedSlots;
            case global::FormationType.Offensive:
                return FormationOffensiveSlots;
            case global::FormationType.Defensive:
                return FormationDefensiveSlots;
        }
        // Any formation type not listed falls back to the Basic slot positions.
        return FormationBasicSlots;
    }
}
