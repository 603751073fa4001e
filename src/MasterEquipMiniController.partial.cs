/*
 * Initialisation only defers to the base class and adds no behaviour of its own.
 */
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;

using uFrame.IOC;
using uFrame.MVVM.ViewModels;
public partial class MasterEquipMiniController : MasterEquipMiniControllerBase {
    public override void InitializeMasterEquipMini(MasterEquipMiniViewModel viewModel)
    {
        base.InitializeMasterEquipMini(viewModel);
    }
    
}
