using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

/// <summary>
/// The view of one equipment (EquipViewModel); the equipment views of the bags, lists and screens
/// derive from it.
/// </summary>
public class EquipView : EquipViewBase
{
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
