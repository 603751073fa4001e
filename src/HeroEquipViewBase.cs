using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;


/// <summary>
/// Base view for one piece of hero equipment. It binds a single UserHeroEquip value to the
/// UserHeroEquipChanged hook.
/// </summary>
public class HeroEquipViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Serialized seed for the view model. It is copied once in InitializeViewModel and may be null
    /// if it is unset in the inspector.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public UserHeroEquip _UserHeroEquip;

#region UFields
    
    /// <summary>
    /// Setup x:Name="UserHeroEquip" y:PropertyName="_BindUserHeroEquip"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("UserHeroEquip")]
    [UnityEngine.Serialization.FormerlySerializedAs("_UserHeroEquiponlyWhenChanged")]
    protected System.Boolean _UserHeroEquipOnlyWhenChanged;
#endregion
#region TFields
    
    /// <summary>
    /// Determines whether to data-bind UserHeroEquip
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("UserHeroEquip")]
    public System.Boolean _BindUserHeroEquip = true;
#endregion

    /// <summary>
    /// Gets the default identifier for this element.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Gets the ViewModel type associated with this element.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(HeroEquipViewModel);
        }
    }
    
    /// <summary>
    /// Gets the View's ViewModel
    /// </summary>
    public HeroEquipViewModel HeroEquip {
        get {
            return ((HeroEquipViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Used to initialize the ViewModel with inspector bound values.
    /// </summary>
    /// <param name="model">The instance of the ViewModel to initialize.</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        HeroEquipViewModel vm = ((HeroEquipViewModel)(model));
        // The reference is assigned as is, so a null seed leaves the view model with no equipment,
        // and the Changed hook receives null.
        vm.UserHeroEquip = this._UserHeroEquip;
    }
    
    public override void Bind() {
        base.Bind();
        // When _BindUserHeroEquip is false, UserHeroEquipChanged is never driven by the view
        // model, and a subclass must refresh itself some other way.
        if (this._BindUserHeroEquip) {
            ViewBindings.BindProperty(this, this.HeroEquip.UserHeroEquipProperty, this.UserHeroEquipChanged, this._UserHeroEquipOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="UserHeroEquip"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void UserHeroEquipChanged(UserHeroEquip arg1) {
    }
}
