/// <summary>
/// Adds cancel and submit callbacks; submit takes a list of InputElementViewModel items.
/// </summary>
public class InputDialogViewModel : InputDialogViewModelBase
{
    public System.Action CallbackCancel;
    public System.Action<System.Collections.Generic.List<InputElementViewModel>> CallbackSubmit;

    public InputDialogViewModel(string id)
        : base(id)
    {
    }
}
