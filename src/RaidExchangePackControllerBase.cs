/// <summary>
/// Connects the raid exchange pack view model's reload and exchange commands to handlers in
/// Initialize, after the base call and a cast to RaidExchangePackViewModel. Each handler converts
/// the command's Sender with as, so a sender of another type becomes null, and forwards it to an
/// empty virtual method for overrides to fill. CreateEmpty returns a model built from an empty
/// string.
/// </summary>
public class RaidExchangePackControllerBase : uFrame.MVVM.Controller {
    
    public RaidExchangePackControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeRaidExchangePack(((RaidExchangePackViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidExchangePackViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidExchangePack(RaidExchangePackViewModel viewModel) {
        viewModel.ReloadRaidExchangePack.Action = new System.Action<ReloadRaidExchangePackCommand>(this.ReloadRaidExchangePackHandler);
        viewModel.ExchangeThisPack.Action = new System.Action<ExchangeThisPackCommand>(this.ExchangeThisPackHandler);
    }
    
    public virtual void ReloadRaidExchangePack(RaidExchangePackViewModel viewModel) {
    }
    
    public virtual void ExchangeThisPack(RaidExchangePackViewModel viewModel) {
    }
    
    public virtual void ReloadRaidExchangePackHandler(ReloadRaidExchangePackCommand command) {
        this.ReloadRaidExchangePack((command.Sender as RaidExchangePackViewModel));
    }
    
    public virtual void ExchangeThisPackHandler(ExchangeThisPackCommand command) {
        this.ExchangeThisPack((command.Sender as RaidExchangePackViewModel));
    }
}
