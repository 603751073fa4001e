/*
 * Bindable view model with one observable string, Text, and no commands of its own. Bind creates
 * the Text wrapper, so Text cannot be read or written before Bind runs.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

public class EditProfilePopupViewModelBase : ViewModel {
    private P<string> _TextProperty;

    public EditProfilePopupViewModelBase(string id) : 
            base(id) {
    }

    public virtual P<string> TextProperty {
        get {
            return this._TextProperty;
        }
        set {
            this._TextProperty = value;
        }
    }

    public virtual string Text {
        get {
            return this.TextProperty.Value;
        }
        set {
            this.TextProperty.Value = value;
        }
    }

    public override void Bind() {
        base.Bind();
        this._TextProperty = new P<string>(this, "Text");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // Registers the Text wrapper with all four flags false; called before Bind it would
        // register a null wrapper.
        list.Add(new ViewModelPropertyInfo(this._TextProperty, false, false, false, false));
    }
}
