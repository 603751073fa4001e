/*
 * Base view for a confirmation popup backed by PopupCheckHeroEquipViewModel. InitializeViewModel
 * copies the inspector's message and two panel-visibility flags into the view model, and then Bind
 * connects two buttons to their commands. Bind also links five view-model properties to empty
 * change handlers and two EquipViewModel collections, Hero1Equip and Hero2Equip, to child views
 * under separate parents. Each binding has its own public _Bind toggle, on by default. The Execute
 * methods at the end let code raise InitPopupModel and the two popup animation commands, which
 * Bind ties to no button or handler; each animation command can be sent with or without a
 * HeroAnimationViewModel argument.
 */
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
/// <summary>
/// This class is used on the 'PopupCheckHeroEquip' view.
/// </summary>
public class PopupCheckHeroEquipViewBase : ViewBase 
{
    /// <summary>
    /// The default identifier used to label this view.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            // The identifier passes through from ViewBase unchanged.
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// This is the type of view models that are accepted by this view.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            // The PopupCheckHeroEquip accessor and InitializeViewModel both cast to this type.
            return typeof(PopupCheckHeroEquipViewModel);
        }
    }
    
    /// <summary>
    /// Gets the view-model for this view.
    /// </summary>
    public PopupCheckHeroEquipViewModel PopupCheckHeroEquip
    {
        get
        {
            // Cast of the attached view model. It is null while none is attached and throws
            // InvalidCastException for another view model type. Every binding and Execute method
            // goes through it.
            return ((PopupCheckHeroEquipViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Starting text copied into the view model's Msg during InitializeViewModel. Later changes
    /// reach the view through MsgChanged when _BindMsg is on.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public string _Msg;
    
    /// <summary>
    /// Initial value for IsShowEquipPanel, copied in InitializeViewModel before any binding exists.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public bool _IsShowEquipPanel;
    
    /// <summary>
    /// Initial value for IsShowTextPanel. Nothing here links it to _IsShowEquipPanel, so both, one
    /// or neither panel flag can start true.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public bool _IsShowTextPanel;
    
    /// <summary>
    /// Performs custom view model initialization.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        // Base initialization runs first, so ViewBase's own setup comes before the copies below.
        base.InitializeViewModel(model);
        var viewModel = ((PopupCheckHeroEquipViewModel)(model));
        // These assignments run before Bind, so handlers subscribed later find the inspector
        // values already in place. MaterialHeroIcon, BaseHeroIcon and the two equipment lists get
        // no inspector value here.
        viewModel.Msg = this._Msg;
        viewModel.IsShowEquipPanel = this._IsShowEquipPanel;
        viewModel.IsShowTextPanel = this._IsShowTextPanel;
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        // ViewBase bindings are set up before this popup's own.
        base.Bind();
        if (this._BindOnConfirmYes)
        {
            // A click on _OnConfirmYesButton publishes OnConfirmYesCommand; ExecuteOnConfirmYes
            // does the same from code.
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OnConfirmYesCommand>(this, this._OnConfirmYesButton, this.PopupCheckHeroEquip.OnConfirmYes);
        }
        if (this._BindHero2Equip)
        {
            // Each Hero2Equip item becomes a view from Hero2EquipCreateView placed under
            // _Hero2EquipParent, and Hero2EquipAdded and Hero2EquipRemoved follow the changes.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<EquipViewModel>(this, this.PopupCheckHeroEquip.Hero2Equip, Hero2EquipCreateView, Hero2EquipAdded, Hero2EquipRemoved, _Hero2EquipParent, _Hero2EquipViewFirst);
        }
        if (this._BindIsShowEquipPanel)
        {
            // The handler here is empty, so toggling IsShowEquipPanel changes nothing visible
            // until a subclass overrides IsShowEquipPanelChanged.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, this.PopupCheckHeroEquip.IsShowEquipPanelProperty, IsShowEquipPanelChanged, this._IsShowEquipPanelOnlyWhenChanged);
        }
        if (this._BindMaterialHeroIcon)
        {
            // MaterialHeroIcon and BaseHeroIcon are bound the same way but each has its own
            // handler, toggle and only-when-changed flag.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroIconViewModel>(this, this.PopupCheckHeroEquip.MaterialHeroIconProperty, MaterialHeroIconChanged, this._MaterialHeroIconOnlyWhenChanged);
        }
        if (this._BindOnConfirmNo)
        {
            // Nothing on this view subscribes to OnConfirmNo, so the button only publishes the
            // command for others to handle.
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OnConfirmNoCommand>(this, this._OnConfirmNoButton, this.PopupCheckHeroEquip.OnConfirmNo);
        }
        if (this._BindBaseHeroIcon)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroIconViewModel>(this, this.PopupCheckHeroEquip.BaseHeroIconProperty, BaseHeroIconChanged, this._BaseHeroIconOnlyWhenChanged);
        }
        if (this._BindMsg)
        {
            // MsgChanged receives the new string from the MsgProperty stream; the
            // only-when-changed flag is passed through to BindProperty.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, this.PopupCheckHeroEquip.MsgProperty, MsgChanged, this._MsgOnlyWhenChanged);
        }
        if (this._BindIsShowTextPanel)
        {
            // Like IsShowEquipPanelChanged, IsShowTextPanelChanged is empty here and needs an
            // override to show or hide anything.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this, this.PopupCheckHeroEquip.IsShowTextPanelProperty, IsShowTextPanelChanged, this._IsShowTextPanelOnlyWhenChanged);
        }
        if (this._BindHero1Equip)
        {
            // Hero1Equip mirrors Hero2Equip but has its own factory, callbacks and parent
            // transform, so the two lists can be laid out and handled separately.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<EquipViewModel>(this, this.PopupCheckHeroEquip.Hero1Equip, Hero1EquipCreateView, Hero1EquipAdded, Hero1EquipRemoved, _Hero1EquipParent, _Hero1EquipViewFirst);
        }
    }
    
    /// <summary>
    /// Yes button, used only when _BindOnConfirmYes is true.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OnConfirmYes")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnConfirmYesbutton")]
    protected UnityEngine.UI.Button _OnConfirmYesButton;
    
    /// <summary>
    /// Setting this to false skips the yes-button hookup, but ExecuteOnConfirmYes still publishes
    /// the command because it does not depend on the binding.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnConfirmYes")]
    public bool _BindOnConfirmYes = true;
    
    /// <summary>
    /// Triggers the OnConfirmYes command.
    /// </summary>
    public virtual void ExecuteOnConfirmYes()
    {
        // Creates a new command on each call, sets the view model as Sender and pushes it through
        // OnNext.
        this.PopupCheckHeroEquip.OnConfirmYes.OnNext(new OnConfirmYesCommand() {
                Sender = this.PopupCheckHeroEquip});
    }
    
    /// <summary>
    /// Container for Hero2Equip item views, separate from _Hero1EquipParent.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("Hero2Equip")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Hero2Equipparent")]
    protected UnityEngine.Transform _Hero2EquipParent;
    
    /// <summary>
    /// Extra option passed to BindToViewCollection for Hero2Equip. The attribute carries over data
    /// saved under the lowercase name.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("Hero2Equip")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Hero2EquipviewFirst")]
    protected bool _Hero2EquipViewFirst;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Hero2Equip")]
    public bool _BindHero2Equip = true;
    
    /// <summary>
    /// Default item factory for Hero2Equip; it delegates to InstantiateView. Override it to create
    /// items another way.
    /// </summary>
    public virtual ViewBase Hero2EquipCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Occurs after view has been added to the collection.
    /// </summary>
    public virtual void Hero2EquipAdded(ViewBase view)
    {
    }
    
    /// <summary>
    /// Occurs after view has been removed from the collection.
    /// </summary>
    public virtual void Hero2EquipRemoved(ViewBase view)
    {
    }
    
    /// <summary>
    /// Passed to BindProperty together with IsShowEquipPanelChanged.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("IsShowEquipPanel")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsShowEquipPanelonlyWhenChanged")]
    protected bool _IsShowEquipPanelOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("IsShowEquipPanel")]
    public bool _BindIsShowEquipPanel = true;
    
    /// <summary>
    /// Handles changes for the IsShowEquipPanel property.
    /// </summary>
    public virtual void IsShowEquipPanelChanged(bool arg1)
    {
    }
    
    /// <summary>
    /// Passed to BindProperty together with MaterialHeroIconChanged.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("MaterialHeroIcon")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_MaterialHeroIcononlyWhenChanged")]
    protected bool _MaterialHeroIconOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("MaterialHeroIcon")]
    public bool _BindMaterialHeroIcon = true;
    
    /// <summary>
    /// Handles changes for the MaterialHeroIcon property.
    /// </summary>
    public virtual void MaterialHeroIconChanged(HeroIconViewModel arg1)
    {
    }
    
    /// <summary>
    /// No button or handler. Cancel button; it is bound only when _BindOnConfirmNo is true.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OnConfirmNo")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnConfirmNobutton")]
    protected UnityEngine.UI.Button _OnConfirmNoButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnConfirmNo")]
    public bool _BindOnConfirmNo = true;
    
    /// <summary>
    /// Triggers the OnConfirmNo command.
    /// </summary>
    public virtual void ExecuteOnConfirmNo()
    {
        // Same pattern as ExecuteOnConfirmYes, but for the OnConfirmNo stream. It works whether or
        // not the button is bound.
        this.PopupCheckHeroEquip.OnConfirmNo.OnNext(new OnConfirmNoCommand() {
                Sender = this.PopupCheckHeroEquip});
    }
    
    /// <summary>
    /// Passed to BindProperty together with BaseHeroIconChanged.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("BaseHeroIcon")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_BaseHeroIcononlyWhenChanged")]
    protected bool _BaseHeroIconOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("BaseHeroIcon")]
    public bool _BindBaseHeroIcon = true;
    
    /// <summary>
    /// Handles changes for the BaseHeroIcon property.
    /// </summary>
    public virtual void BaseHeroIconChanged(HeroIconViewModel arg1)
    {
    }
    
    /// <summary>
    /// Passed to BindProperty together with MsgChanged. The attribute keeps values saved under the
    /// lowercase name.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("Msg")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_MsgonlyWhenChanged")]
    protected bool _MsgOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Msg")]
    public bool _BindMsg = true;
    
    /// <summary>
    /// Handles changes for the Msg property.
    /// </summary>
    public virtual void MsgChanged(string arg1)
    {
    }
    
    /// <summary>
    /// Passed to BindProperty together with IsShowTextPanelChanged.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("IsShowTextPanel")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsShowTextPanelonlyWhenChanged")]
    protected bool _IsShowTextPanelOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("IsShowTextPanel")]
    public bool _BindIsShowTextPanel = true;
    
    /// <summary>
    /// Handles changes for the IsShowTextPanel property.
    /// </summary>
    public virtual void IsShowTextPanelChanged(bool arg1)
    {
    }
    
    /// <summary>
    /// Container for Hero1Equip item views.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("Hero1Equip")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Hero1Equipparent")]
    protected UnityEngine.Transform _Hero1EquipParent;
    
    /// <summary>
    /// Extra option passed to BindToViewCollection for Hero1Equip.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("Hero1Equip")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_Hero1EquipviewFirst")]
    protected bool _Hero1EquipViewFirst;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("Hero1Equip")]
    public bool _BindHero1Equip = true;
    
    /// <summary>
    /// Hero1Equip factory with the same default as Hero2EquipCreateView. Overriding only one of
    /// them lets the two lists build items differently.
    /// </summary>
    public virtual ViewBase Hero1EquipCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Occurs after view has been added to the collection.
    /// </summary>
    public virtual void Hero1EquipAdded(ViewBase view)
    {
    }
    
    /// <summary>
    /// Occurs after view has been removed from the collection.
    /// </summary>
    public virtual void Hero1EquipRemoved(ViewBase view)
    {
    }
    
    /// <summary>
    /// Triggers the InitPopupModel command.
    /// </summary>
    public virtual void ExecuteInitPopupModel()
    {
        // Raises InitPopupModel from code. Bind wires nothing to this command, so its effect
        // depends entirely on whatever subscribes to the view model's stream.
        this.PopupCheckHeroEquip.InitPopupModel.OnNext(new InitPopupModelCommand() {
                Sender = this.PopupCheckHeroEquip});
    }
    
    /// <summary>
    /// Triggers the OnPopupLoadBaseAnim command.
    /// </summary>
    public virtual void ExecuteOnPopupLoadBaseAnim()
    {
        // Overload without an argument: the command carries only Sender and sets no Argument.
        this.PopupCheckHeroEquip.OnPopupLoadBaseAnim.OnNext(new OnPopupLoadBaseAnimCommand() {
                Sender = this.PopupCheckHeroEquip});
    }
    
    /// <summary>
    /// Triggers the OnPopupLoadNewAnim command.
    /// </summary>
    public virtual void ExecuteOnPopupLoadNewAnim()
    {
        // The no-argument form for OnPopupLoadNewAnim; like its base counterpart, it sets no
        // Argument.
        this.PopupCheckHeroEquip.OnPopupLoadNewAnim.OnNext(new OnPopupLoadNewAnimCommand() {
                Sender = this.PopupCheckHeroEquip});
    }
    
    /// <summary>
    /// Triggers the OnPopupLoadBaseAnim command.
    /// </summary>
    public virtual void ExecuteOnPopupLoadBaseAnim(HeroAnimationViewModel arg)
    {
        // This overload also fills Argument with the given animation view model. It and the
        // no-argument version push onto the same OnPopupLoadBaseAnim stream, so subscribers must
        // allow for commands both with and without an Argument.
        this.PopupCheckHeroEquip.OnPopupLoadBaseAnim.OnNext(new OnPopupLoadBaseAnimCommand() {
                Sender = this.PopupCheckHeroEquip, Argument = arg});
    }
    
    /// <summary>
    /// Triggers the OnPopupLoadNewAnim command.
    /// </summary>
    public virtual void ExecuteOnPopupLoadNewAnim(HeroAnimationViewModel arg)
    {
        // Same as the overload above, but for OnPopupLoadNewAnim.
        this.PopupCheckHeroEquip.OnPopupLoadNewAnim.OnNext(new OnPopupLoadNewAnimCommand() {
                Sender = this.PopupCheckHeroEquip, Argument = arg});
    }
}
