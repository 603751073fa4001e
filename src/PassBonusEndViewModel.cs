/*
 * View model for the end popup. The base creates two reactive properties, Info and Image, in Bind,
 * with plain accessors that read and write their Value. FillProperties registers both. The derived
 * class adds PassBonus as a plain field with no change notification; the view reads it when the
 * information button is tapped.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM.ViewModels;
using UnityEngine.Serialization;

public class PassBonusEndViewModelBase : ViewModel {
    /// <summary>
    /// Null until Bind or the setter assigns them.
    /// </summary>
    private P<string> _InfoProperty;
    private P<long> _ImageProperty;
    
    public PassBonusEndViewModelBase(string id) : 
            base(id) {
    }
    
    public virtual P<string> InfoProperty {
        get {
            return this._InfoProperty;
        }
        set {
            this._InfoProperty = value;
        }
    }
    
    public virtual P<long> ImageProperty {
        get {
            return this._ImageProperty;
        }
        set {
            this._ImageProperty = value;
        }
    }

    /// <summary>
    /// These accessors dereference the property objects, so calling them before Bind or a setter
    /// assigns them throws NullReferenceException.
    /// </summary>
    public virtual string Info {
        get {
            return this.InfoProperty.Value;
        }
        set {
            this.InfoProperty.Value = value;
        }
    }

    public virtual long Image {
        get {
            return this.ImageProperty.Value;
        }
        set {
            this.ImageProperty.Value = value;
        }
    }
    
    public override void Bind() {
        base.Bind();
        // Bind replaces both properties with new ones, so anything subscribed to an earlier
        // property object is not carried over.
        this._InfoProperty = new P<string>(this, "Info");
        this._ImageProperty = new P<long>(this, "Image");
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(this._InfoProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(this._ImageProperty, false, false, false, false));
    }
}

public class PassBonusEndViewModel : PassBonusEndViewModelBase {

    /// <summary>
    /// Not reactive: PassBonusEndView.GotoInfomation reads it on demand, and null leads to the
    /// retry popup.
    /// </summary>
    public MasterPassBonus PassBonus;

    public PassBonusEndViewModel(string id) : base(id) {
    }
}
