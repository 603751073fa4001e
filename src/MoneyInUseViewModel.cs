/*
 * Concrete entry view model that adds a plain Question string outside the observable properties.
 */
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class MoneyInUseViewModel : MoneyInUseViewModelBase {
    public string Question;
    public MoneyInUseViewModel(string id) : base(id) {
    }
}
