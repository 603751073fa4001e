/*
 * Base view for one selectable slot entry, built on uFrame MVVM for a subclass to extend.
 * InitializeViewModel seeds the SlotSelectItemViewModel from serialized status, name and selection
 * fields. Bind then subscribes change handlers to those three properties and a handler for the
 * SelectItem command, each behind its own inspector toggle. Two Execute methods push new commands,
 * stamped with this view model as Sender, into the model's streams.
 */
using System;
using UnityEngine;

public class SlotSelectItemViewBase : uFrame.MVVM.Views.ViewBase
{
    /// <summary>
    /// The default identifier.  (Leave empty to use GameObject name)
    /// </summary>
    public override System.String DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Returns the view-model type for this view.
    /// </summary>
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(SlotSelectItemViewModel);
        }
    }
    
    /// <summary>
    /// The Typed ViewModel.
    /// </summary>
    public SlotSelectItemViewModel SlotSelectItem
    {
        get
        {
            // A direct cast of the bound model; any other model type throws InvalidCastException.
            return (SlotSelectItemViewModel)this.ViewModelObject;
        }
    }
    /// <summary>
    /// These are starting values only: they are written into the view model once, during
    /// InitializeViewModel.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public SlotStatus _SlotPlayerStatus;
    [HideInInspector]
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    public System.String _SlotName;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [HideInInspector]
    public System.Boolean _IsSelected;
    /// <summary>
    /// Each flag goes to BindProperty along with its property. The renamed-field attributes keep
    /// values saved under the older lowercase names.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("SlotPlayerStatus")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_SlotPlayerStatusonlyWhenChanged")]
    protected Boolean _SlotPlayerStatusOnlyWhenChanged;
    [SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("SlotName")]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_SlotNameonlyWhenChanged")]
    protected Boolean _SlotNameOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFGroup("IsSelected")]
    [SerializeField]
    [HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsSelectedonlyWhenChanged")]
    protected Boolean _IsSelectedOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("SlotPlayerStatus")]
    [HideInInspector]
    public Boolean _BindSlotPlayerStatus = true;
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("SlotName")]
    public Boolean _BindSlotName = true;
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("IsSelected")]
    public Boolean _BindIsSelected = true;
    /// <summary>
    /// SelectItem is a command, so it has a bind toggle but no OnlyWhenChanged flag.
    /// </summary>
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("SelectItem")]
    public Boolean _BindSelectItem = true;
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        SlotSelectItemViewModel vm = ((SlotSelectItemViewModel)(model));
        vm.SlotPlayerStatus = this._SlotPlayerStatus;
        vm.SlotName = this._SlotName;
        vm.IsSelected = this._IsSelected;
    }
    
    /// <summary>
    /// Binds the data model to the view.
    /// </summary>
    public override void Bind()
    {
        // The base binding runs before any of these subscriptions.
        base.Bind();
        if (this._BindSlotPlayerStatus)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.SlotSelectItem.SlotPlayerStatusProperty, SlotPlayerStatusChanged, this._SlotPlayerStatusOnlyWhenChanged);
        }
        if (this._BindSlotName)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.SlotSelectItem.SlotNameProperty, SlotNameChanged, this._SlotNameOnlyWhenChanged);
        }
        if (this._BindIsSelected)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.SlotSelectItem.IsSelectedProperty, IsSelectedChanged, this._IsSelectedOnlyWhenChanged);
        }
        if (this._BindSelectItem)
        {
            // SelectItemExecuted is wired to the command through BindCommandExecuted, so
            // subclasses react to selection by overriding it.
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.SlotSelectItem.SelectItem, SelectItemExecuted);
        }
    }

    /// <summary>
    /// Empty hooks left for subclasses to override.
    /// </summary>
    public virtual void SlotPlayerStatusChanged(SlotStatus arg1)
    {
    }
    
    public virtual void SlotNameChanged(System.String arg1)
    {
    }
    
    public virtual void IsSelectedChanged(System.Boolean arg1)
    {
    }
    
    public virtual void SelectItemExecuted(SelectItemCommand command)
    {
    }
    
    public virtual void ExecuteSelectItem()
    {
        // A new command is built on each call and handed to the view model's SelectItem stream.
        SlotSelectItem.SelectItem.OnNext(new SelectItemCommand() { Sender = SlotSelectItem});
    }
    
    public virtual void ExecuteLoadSlotItemData()
    {
        // LoadSlotItemData has no bind toggle or handler in this class; it is only published.
        SlotSelectItem.LoadSlotItemData.OnNext(new LoadSlotItemDataCommand() { Sender = SlotSelectItem});
    }
}
