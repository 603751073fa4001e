/*
 * Base view for a slot-picking panel in uFrame MVVM. It mirrors the view model's Slots collection
 * as child views under a chosen parent transform. It also reports changes of the NeedPass flag to
 * an overridable handler, and the serialized NeedPass value seeds the model during initialisation.
 * ExecuteLoadSlotSelectData publishes a load command for the model.
 */
using System;
using UnityEngine;

public class SlotSelectViewBase : uFrame.MVVM.Views.ViewBase
{
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [SerializeField]
    [HideInInspector]
    public Boolean _NeedPass;
    /// <summary>
    /// Child views for Slots are placed under this transform, and the view-first flag is handed
    /// unchanged to BindToViewCollection.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAs("_Slotsparent")]
    [uFrame.MVVM.Attributes.UFGroup("Slots")]
    [SerializeField]
    [HideInInspector]
    protected UnityEngine.Transform _SlotsParent;
    [HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("Slots")]
    [UnityEngine.Serialization.FormerlySerializedAs("_SlotsviewFirst")]
    [SerializeField]
    protected Boolean _SlotsViewFirst;
    [uFrame.MVVM.Attributes.UFGroup("NeedPass")]
    [UnityEngine.Serialization.FormerlySerializedAs("_NeedPassonlyWhenChanged")]
    [SerializeField]
    [HideInInspector]
    protected Boolean _NeedPassOnlyWhenChanged;
    [uFrame.MVVM.Attributes.UFToggleGroup("Slots")]
    [HideInInspector]
    public Boolean _BindSlots = true;
    [uFrame.MVVM.Attributes.UFToggleGroup("NeedPass")]
    [HideInInspector]
    public Boolean _BindNeedPass = true;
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
            return typeof(SlotSelectViewModel);
        }
    }
    
    /// <summary>
    /// The Typed ViewModel.
    /// </summary>
    public SlotSelectViewModel SlotSelect
    {
        get
        {
            // A direct cast; a model of another type throws InvalidCastException.
            return (SlotSelectViewModel)this.ViewModelObject;
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
        SlotSelectViewModel vm = ((SlotSelectViewModel)(model));
        vm.NeedPass = this._NeedPass;
    }
    
    /// <summary>
    /// Binds the data model to the view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if (this._BindSlots)
        {
            // The collection binding calls SlotsCreateView to make a view for each slot model,
            // then SlotsAdded and SlotsRemoved as entries come and go.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, this.SlotSelect.Slots, SlotsCreateView, SlotsAdded, SlotsRemoved, this._SlotsParent, this._SlotsViewFirst);
        }
        if (this._BindNeedPass)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.SlotSelect.NeedPassProperty, NeedPassChanged, this._NeedPassOnlyWhenChanged);
        }
    }

    public virtual uFrame.MVVM.Views.ViewBase SlotsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // By default a slot view is instantiated from the slot's view model, with no extra setup.
        return base.InstantiateView(viewModel);
    }
    
    public virtual void SlotsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Empty by default; the list views in this program override their Removed hooks to destroy the
    /// view's GameObject.
    /// </summary>
    public virtual void SlotsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void NeedPassChanged(System.Boolean arg1)
    {
    }
    
    public virtual void ExecuteLoadSlotSelectData()
    {
        SlotSelect.LoadSlotSelectData.OnNext(new LoadSlotSelectDataCommand() { Sender = SlotSelect});
    }
}
