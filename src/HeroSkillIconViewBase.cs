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
/// Base view for a hero skill icon. It binds one MasterSkillBase value to the MasterSkillChanged
/// hook.
/// </summary>
public class HeroSkillIconViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Serialized seed for the skill. It is assigned into the view model during InitializeViewModel
    /// and may be null.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public MasterSkillBase _MasterSkill;

#region UFields
    
    /// <summary>
    /// Setup x:Name="MasterSkill" y:PropertyName="_BindMasterSkill"
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("MasterSkill")]
    [UnityEngine.Serialization.FormerlySerializedAs("_MasterSkillonlyWhenChanged")]
    protected System.Boolean _MasterSkillOnlyWhenChanged;
#endregion
#region TFields
    
    /// <summary>
    /// Determines whether to data-bind MasterSkill
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("MasterSkill")]
    public System.Boolean _BindMasterSkill = true;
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
            return typeof(HeroSkillIconViewModel);
        }
    }
    
    /// <summary>
    /// Gets the View's ViewModel
    /// </summary>
    public HeroSkillIconViewModel HeroSkillIcon {
        get {
            return ((HeroSkillIconViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Used to initialize the ViewModel with inspector bound values.
    /// </summary>
    /// <param name="model">The instance of the ViewModel to initialize.</param>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
        HeroSkillIconViewModel vm = ((HeroSkillIconViewModel)(model));
        // The skill is assigned as is, so subclasses overriding MasterSkillChanged should allow
        // for a null argument.
        vm.MasterSkill = this._MasterSkill;
    }
    
    public override void Bind() {
        base.Bind();
        // Turning _BindMasterSkill off stops the icon from following skill changes on the view
        // model.
        if (this._BindMasterSkill) {
            ViewBindings.BindProperty(this, this.HeroSkillIcon.MasterSkillProperty, this.MasterSkillChanged, this._MasterSkillOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Using the Property &lt;see cref="MasterSkill"/&gt; setter to change the value of the property will cause this function to be invoked.
    /// </summary>
    /// <param name="arg1"></param>
    public virtual void MasterSkillChanged(MasterSkillBase arg1) {
    }
}
