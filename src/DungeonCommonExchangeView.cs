/*
 * Popup for exchanging common points for hero or equipment packs: showing it reloads its data, and
 * a change of reward type, selected hero or selected equipment refreshes which detail panel is
 * visible. Selected items are bound into the embedded detail views and initialized there.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class DungeonCommonExchangeView : DungeonCommonExchangeViewBase
{
	public GameObject PanelHeroDetail;
	public GameObject PanelEquipDetail;
    public HeroDetailView HeroDetailView;
    public EquipView EquipView;
    public Text EquipNumberExchange;
    public Text HeroNumberExchange;

    public override void VisibleChanged(bool arg1)
	{
		base.VisibleChanged(arg1);
		SetActive(gameObject, arg1);
		if (arg1) ExecuteReloadDungeonCommonExchange();
	}

	public override ViewBase HeroPacksCreateView(ViewModel viewModel)
	{
		return InstantiateView(viewModel);
	}

	public override void HeroPacksRemoved(ViewBase view)
	{
		// Checks for a null view or object before destroying the pack view.
		if (view != null && view.gameObject != null) Destroy(view.gameObject);
	}

	public override ViewBase EquipPacksCreateView(ViewModel viewModel)
	{
		return InstantiateView(viewModel);
	}

	public override void EquipPacksRemoved(ViewBase view)
	{
		if (view != null && view.gameObject != null) Destroy(view.gameObject);
	}

    public override void CurrentEquipChanged(EquipViewModel arg1)
    {
        base.CurrentEquipChanged(arg1);
        // Panels are updated before binding, so the equipment panel appears only when Equip is the
        // current type and an item is selected.
        UpdateTabs();
        if (arg1 != null)
        {
            EquipView.ViewModelObject = arg1;
            arg1.ExecuteLoadEquip();
        }
    }

    public override void CurrentHeroChanged(HeroDetailViewModel arg1)
    {
        base.CurrentHeroChanged(arg1);
        UpdateTabs();
        if (arg1 != null)
        {
            // The icon's data type is set to MasterHero before the view model is bound and the
            // icon initialized.
            arg1.HeroIcon.DataType = HeroIconDataType.MasterHero;
            HeroDetailView.ViewModelObject = arg1;
            arg1.HeroIcon.ExecuteOnInitHeroIcon();
        }
    }

    public override void CurrentTypeChanged(RewardType arg1)
	{
		base.CurrentTypeChanged(arg1);
		UpdateTabs();
	}
	
	private void UpdateTabs()
	{
		// At most one panel shows, and only when its type is current and an item of that type is
		// selected.
		SetActive(PanelHeroDetail, DungeonCommonExchange.CurrentType == RewardType.Hero && DungeonCommonExchange.CurrentHero != null);
		SetActive(PanelEquipDetail, DungeonCommonExchange.CurrentType == RewardType.Equip && DungeonCommonExchange.CurrentEquip != null);

	}
    
	public void OnClosePopup()
	{
		this.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(DungeonCommonExchangeViewModel)
		});
	}

	public void OnOpenHero()
	{
		DungeonCommonExchange.CurrentType = RewardType.Hero;
	}

	public void OnOpenEquip()
	{
		DungeonCommonExchange.CurrentType = RewardType.Equip;
	}
}
