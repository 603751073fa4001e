/// <summary>
/// Base controller for hero icon view models. Initialize casts the view model and passes it to the
/// overridable InitializeHeroReplayIcon hook, which is empty here. CreateEmpty builds an icon view
/// model with an empty id.
/// </summary>
public class HeroReplayIconControllerBase : uFrame.MVVM.Controller {
    
    public HeroReplayIconControllerBase() {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeHeroReplayIcon(((HeroReplayIconViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new HeroReplayIconViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroReplayIcon(HeroReplayIconViewModel viewModel) {
    }
}
