/// <summary>
/// Concrete replay list view model that adds a settable IsInited flag.
/// </summary>
public class ReplayBattleViewModel : ReplayBattleViewModelBase {
    public ReplayBattleViewModel(string id) : base(id) {
    }

    public bool IsInited { get; set; }
}
