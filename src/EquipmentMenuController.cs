/*
 * Opens the equipment sub-screens from the equipment menu. Each handler calls its base method,
 * then passes a feature key to CheckMaintenanceFeature and publishes an OpenScreenCommand only
 * from inside the callback it hands over, so a screen opens only if that check invokes the
 * callback. Two handlers share one screen type and differ only in the use case and title they
 * configure.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
/// <summary>
/// Client Controller class for defining the behaviours for the EquipmentMenu ViewModel
/// </summary>
public class EquipmentMenuController : EquipmentMenuControllerBase
{
	public EquipmentMenuController()
	{
	}


	public override void OpenHeroEquipped(EquipmentMenuViewModel viewModel)
	{
		base.OpenHeroEquipped(viewModel);
		// The hero-equipped and level-up entries both open EquippedHeroViewModel. The UseCase
		// assigned once the view model is created is what tells them apart; here it is
		// EquippedHero.
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP_ADD, () => {
			this.uFrame().Publish(new OpenScreenCommand
			{
				ContentType = typeof(EquippedHeroViewModel),
				OnCreatedViewModel = vm=> {
					var vm2 = vm as EquippedHeroViewModel;
					vm2.UseCase = BagOfEquipUseCase.EquippedHero;
				},
				Title=Localize.Get("EquippedHero_Title1")
			});
		});
		
	}
	public override void OpenEquipLevelUp(EquipmentMenuViewModel viewModel)
	{
		base.OpenEquipLevelUp(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP_STRENGTHEN, () => {
			this.uFrame().Publish(new OpenScreenCommand
			{
				ContentType = typeof(EquippedHeroViewModel),
				OnCreatedViewModel = vm => {
					var vm2 = vm as EquippedHeroViewModel;
					// This uses the same screen type as OpenHeroEquipped but sets the Strengthen
					// use case and a different localized title.
					vm2.UseCase = BagOfEquipUseCase.Strengthen;
				},
				Title = Localize.Get("EquipLevelUp")
			});
		});
	}
	public override void OpenEquipSell(EquipmentMenuViewModel viewModel)
	{
		base.OpenEquipSell(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP_SELL, () => {
			// The sell, expand, codex and list screens need no setup, so only the content type is
			// given.
			this.uFrame().Publish(new OpenScreenCommand
			{
				ContentType = typeof(EquipSellViewModel)
			});
		});
	}
	public override void OpenEquipExpand(EquipmentMenuViewModel viewModel)
	{
		base.OpenEquipExpand(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP_EXPAND, () => {
			this.uFrame().Publish(new OpenScreenCommand
			{
				ContentType = typeof(HeroExpandEquipViewModel)
			});
		});
	}
	public override void OpenEquipCollection(EquipmentMenuViewModel viewModel)
	{
		base.OpenEquipCollection(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP_CODEX, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(EquipCollectionViewModel)
            });
        });
	}
	public override void OpenEquipList(EquipmentMenuViewModel viewModel)
	{
		base.OpenEquipList(viewModel);
		Service<MaintenanceService>.Instance.CheckMaintenanceFeature(FeatureDefine.EQUIP_LIST, () => {
            this.uFrame().Publish(new OpenScreenCommand
            {
                ContentType = typeof(EquipListViewModel)
            });
        });
	}
}
