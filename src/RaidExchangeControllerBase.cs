/// <summary>
/// Connects the raid exchange view model's three commands to handler methods during Initialize,
/// after the base Initialize runs and the model is cast to RaidExchangeViewModel. Each handler
/// converts the command's Sender to RaidExchangeViewModel with as, so a sender of another type
/// arrives as null. It passes that model, plus the pack argument for an exchange, to a virtual
/// method whose body is empty here, so the behavior comes from overrides. CreateEmpty returns a
/// model built from an empty string.
/// </summary>
public class RaidExchangeControllerBase : uFrame.MVVM.Controller {
    
    public RaidExchangeControllerBase() {
    }
    
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        base.Initialize(viewModel);
        this.InitializeRaidExchange(((RaidExchangeViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty() {
        return new RaidExchangeViewModel(string.Empty);
    }
    
    public virtual void InitializeRaidExchange(RaidExchangeViewModel viewModel) {
        viewModel.ExchangeRaidPack.Action = new System.Action<ExchangeRaidPackCommand>(this.ExchangeRaidPackHandler);
        viewModel.ReloadRaidExchange.Action = new System.Action<ReloadRaidExchangeCommand>(this.ReloadRaidExchangeHandler);
        viewModel.RandomRaidExchange.Action = new System.Action<RandomRaidExchangeCommand>(this.RandomRaidExchangeHandler);
    }
    
    public virtual void ReloadRaidExchange(RaidExchangeViewModel viewModel) {
    }
    
    public virtual void RandomRaidExchange(RaidExchangeViewModel viewModel) {
    }
    
    public virtual void ExchangeRaidPackHandler(ExchangeRaidPackCommand command) {
        this.ExchangeRaidPack((command.Sender as RaidExchangeViewModel), command.Argument);
    }
    
    public virtual void ReloadRaidExchangeHandler(ReloadRaidExchangeCommand command) {
        this.ReloadRaidExchange((command.Sender as RaidExchangeViewModel));
    }
    
    public virtual void RandomRaidExchangeHandler(RandomRaidExchangeCommand command) {
        this.RandomRaidExchange((command.Sender as RaidExchangeViewModel));
    }
    
    public virtual void ExchangeRaidPack(RaidExchangeViewModel viewModel, RaidExchangePackViewModel arg) {
    }
}
