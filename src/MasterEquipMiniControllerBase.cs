using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Creates and initializes the small master equip view model; it has no commands.
/// </summary>
public class MasterEquipMiniControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeMasterEquipMini(viewModel as MasterEquipMiniViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new MasterEquipMiniViewModel(string.Empty);
    }
    
    public virtual void InitializeMasterEquipMini(MasterEquipMiniViewModel viewModel)
    {
    }
}
