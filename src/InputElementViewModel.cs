using UniRx;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Logic;
using uFrame.MVVM.ViewModels;
using uFrame.Serialization;

/// <summary>
/// Concrete type built from the generated base; any custom input behaviour belongs here.
/// </summary>
public class InputElementViewModel : InputElementViewModelBase {
    
    public InputElementViewModel(string id) : base(id) {
    }
}
