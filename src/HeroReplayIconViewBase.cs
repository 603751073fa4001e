/*
 * uFrame view for HeroReplayIconViewModel. InitializeViewModel seeds the view model's Icon from
 * the serialized _Icon. Bind then, when _BindIcon is true, routes IconProperty changes to
 * IconChanged, which is empty here for subclasses to fill.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using System;

public class HeroReplayIconViewBase : ViewBase {
    [UFGroup("View Model Properties"), SerializeField, HideInInspector]
    public long _Icon;
    /// <summary>
    /// FormerlySerializedAs keeps values saved under the old lowercase field name. The flag is
    /// passed as BindProperty's third argument.
    /// </summary>
    [UFGroup("Icon"), SerializeField, UnityEngine.Serialization.FormerlySerializedAs("_IcononlyWhenChanged"), HideInInspector]
    protected bool _IconOnlyWhenChanged;
    [UFToggleGroup("Icon"), HideInInspector]
    public bool _BindIcon = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(HeroReplayIconViewModel);
        }
    }
    
    public HeroReplayIconViewModel HeroReplayIcon {
        get {
            // This is a hard cast, so a view model of another type throws InvalidCastException.
            return (HeroReplayIconViewModel)ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((HeroReplayIconViewModel)(model));
        vm.Icon = this._Icon;
    }

    /// <summary>
    /// Implementation of the Bindings.  This is called after the elements have been set on the view by the controller initialization.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindIcon) {
            this.BindProperty(this.HeroReplayIcon.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
        }
    }
    
    public virtual void IconChanged(long arg1) {
    }
}
