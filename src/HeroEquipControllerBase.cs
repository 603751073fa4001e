/*
 * Controller base for hero equipment: Initialize runs base setup, casts to HeroEquipViewModel and
 * passes it to an empty overridable hook, and CreateEmpty builds a view model from an empty
 * string.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class HeroEquipControllerBase : Controller
{
    public HeroEquipControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeHeroEquip((HeroEquipViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new HeroEquipViewModel(string.Empty);
    }

    public virtual void InitializeHeroEquip(HeroEquipViewModel viewModel)
    {
    }
}
