/*
 * Concrete input-field view model that adds nothing beyond its generated base.
 */
using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class InputElementViewModel : InputElementViewModelBase {
    
    public InputElementViewModel(string id) : base(id) {
    }
}
