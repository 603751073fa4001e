/*
 * Adds three commands to the equip controller chain. Initialize first runs the inherited set-up,
 * so the six equip commands are wired. It then casts to EquipInHeroViewModel and binds
 * ChangeHeroInEquip, TakeOff and ChooseEquipForHero to handlers that forward to empty virtual
 * methods. Only ChangeHeroInEquip carries an argument, a HeroIconViewModel.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Inherits EquipController, so an equip worn by a hero also gets the equip commands.
/// </summary>
public class EquipInHeroControllerBase : EquipController
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeEquipInHero(viewModel as EquipInHeroViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        // Overriding CreateEmpty makes an empty instance of this controller an
        // EquipInHeroViewModel rather than the EquipViewModel the base builds.
        return new EquipInHeroViewModel(string.Empty);
    }
    
    public virtual void InitializeEquipInHero(EquipInHeroViewModel viewModel)
    {
        viewModel.ChangeHeroInEquip.Action = ChangeHeroInEquipHandler;
        viewModel.TakeOff.Action = TakeOffHandler;
        viewModel.ChooseEquipForHero.Action = ChooseEquipForHeroHandler;
    }
    
    public virtual void ChangeHeroInEquip(EquipInHeroViewModel viewModel, HeroIconViewModel arg)
    {
    
    }
    
    public virtual void TakeOff(EquipInHeroViewModel viewModel)
    {
    
    }
    
    public virtual void ChooseEquipForHero(EquipInHeroViewModel viewModel)
    {
    
    }
    
    public virtual void ChangeHeroInEquipHandler(ChangeHeroInEquipCommand command)
    {
         ChangeHeroInEquip(command.Sender as EquipInHeroViewModel, command.Argument);
    }
    
    public virtual void TakeOffHandler(TakeOffCommand command)
    {
         TakeOff(command.Sender as EquipInHeroViewModel);
    }
    
    public virtual void ChooseEquipForHeroHandler(ChooseEquipForHeroCommand command)
    {
         ChooseEquipForHero(command.Sender as EquipInHeroViewModel);
    }
}
