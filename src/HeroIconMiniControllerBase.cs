/*
 * Controller for HeroIconMiniViewModel with no commands. Initialize runs the base setup, casts the
 * view model and calls an empty hook.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class HeroIconMiniControllerBase : uFrame.MVVM.Controller
{
    
    public HeroIconMiniControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        this.InitializeHeroIconMini(((HeroIconMiniViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Supplies a new HeroIconMiniViewModel, built with string.Empty as its constructor
        // argument.
        return new HeroIconMiniViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroIconMini(HeroIconMiniViewModel viewModel)
    {
    }
}
