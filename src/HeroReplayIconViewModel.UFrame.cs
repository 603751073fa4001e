/*
 * Base view model for one hero icon. It holds a single observable long, the icon value, which Bind
 * creates and FillProperties reports to the framework. The Icon accessor reads and writes through
 * that property, so Bind must run before Icon is used.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class HeroReplayIconViewModelBase : ViewModel {
    private P<long> _IconProperty;
    
    public HeroReplayIconViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<long> IconProperty {
        get {
            return _IconProperty;
        }
        set {
            _IconProperty = value;
        }
    }
    
    public virtual long Icon {
        get {
            return IconProperty.Value;
        }
        set {
            IconProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Bind creates the property anew, replacing any value given earlier through the
        // IconProperty setter.
        _IconProperty = new P<long>(this, "Icon");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_IconProperty, false, false, false, false));
    }
}
