/*
 * Base view for the hero over-limit screen, built on StrengthenCommonView and accepting only
 * HeroOverLimitNewViewModel. When a view model is attached, InitializeViewModel first turns the
 * two inspector-assigned hero icon views into their view models. Bind then connects view-model
 * properties, command streams, three buttons and the holy water collection to the virtual handlers
 * declared below. Each connection is guarded by a public _Bind flag that defaults to true. Every
 * handler here is empty, so a subclass overrides the ones it needs, and ExecuteOnOverLimit is the
 * only method here that raises a command from code.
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
/// This class is used on the 'HeroOverLimitNew' view.
/// </summary>
public class HeroOverLimitNewViewBase : StrengthenCommonView 
{
    /// <summary>
    /// The default identifier used to label this view.
    /// </summary>
    public override string DefaultIdentifier
    {
        get
        {
            // Adds nothing to the identifier from StrengthenCommonView; a subclass can override
            // this to give the view its own label.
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
            // The HeroOverLimitNew accessor and InitializeViewModel both cast to this exact type,
            // so a view model of any other type would fail those casts.
            return typeof(HeroOverLimitNewViewModel);
        }
    }
    
    /// <summary>
    /// Gets the view-model for this view.
    /// </summary>
    public HeroOverLimitNewViewModel HeroOverLimitNew
    {
        get
        {
            // Plain cast of the stored view model. It is null while none is attached and throws
            // InvalidCastException for any other view model type; every binding in Bind reads
            // through it.
            return ((HeroOverLimitNewViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Scene reference to another view; during InitializeViewModel its view model is fetched and
    /// stored as MaterialHeroView. If this is left empty, that property is set to null.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public ViewBase _MaterialHeroView;
    
    /// <summary>
    /// Works like _MaterialHeroView but feeds the MaterialHero property.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
    [UnityEngine.HideInInspector()]
    public ViewBase _MaterialHero;
    
    /// <summary>
    /// Passed to BindProperty together with MaterialHeroChanged. FormerlySerializedAs keeps values
    /// that were saved under the older lowercase field name.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_MaterialHeroonlyWhenChanged")]
    [uFrame.MVVM.Attributes.UFGroup("MaterialHero")]
    [UnityEngine.HideInInspector()]
    protected bool _MaterialHeroOnlyWhenChanged;
    
    /// <summary>
    /// Performs custom view model initialization.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        // Base initialization runs first, so whatever StrengthenCommonView sets up is already in
        // place before the hero icons are resolved.
        base.InitializeViewModel(model);
        var viewModel = ((HeroOverLimitNewViewModel)(model));
        // Because of the `as` cast, a referenced view whose view model is not a HeroIconViewModel
        // also yields null. MaterialHeroView can therefore be null even when the field is
        // assigned.
        viewModel.MaterialHeroView = this._MaterialHeroView == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._MaterialHeroView) as HeroIconViewModel;
        viewModel.MaterialHero = this._MaterialHero == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._MaterialHero) as HeroIconViewModel;
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        // Base bindings are created before this view's own, so StrengthenCommonView's
        // subscriptions exist first.
        base.Bind();
        if (this._BindMaterialHero)
        {
            // If _BindMaterialHero is false, MaterialHeroChanged is never subscribed. The
            // only-when-changed flag goes to BindProperty as its last argument.
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroIconViewModel>(this, this.HeroOverLimitNew.MaterialHeroProperty, MaterialHeroChanged, this._MaterialHeroOnlyWhenChanged);
        }
        if (this._BindOnLoadBaseAnimation)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnLoadBaseAnimationCommand>(this, this.HeroOverLimitNew.OnLoadBaseAnimation, OnLoadBaseAnimationExecuted);
        }
        if (this._BindMaterialHeroView)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindProperty<HeroIconViewModel>(this, this.HeroOverLimitNew.MaterialHeroViewProperty, MaterialHeroViewChanged, this._MaterialHeroViewOnlyWhenChanged);
        }
        if (this._BindHolyWaterList)
        {
            // Each MaterialViewModel in HolyWaterList gets a child view from
            // HolyWaterListCreateView under _HolyWaterListParent, and HolyWaterListAdded and
            // HolyWaterListRemoved follow the changes. _HolyWaterListViewFirst is passed through
            // as the final option.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<MaterialViewModel>(this, this.HeroOverLimitNew.HolyWaterList, HolyWaterListCreateView, HolyWaterListAdded, HolyWaterListRemoved, _HolyWaterListParent, _HolyWaterListViewFirst);
        }
        if (this._BindOnLoadMaterialAnimation)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnLoadMaterialAnimationCommand>(this, this.HeroOverLimitNew.OnLoadMaterialAnimation, OnLoadMaterialAnimationExecuted);
        }
        if (this._BindOnOverLimit)
        {
            // A click on _OnOverLimitButton publishes an OnOverLimitCommand on the view model's
            // OnOverLimit stream. ExecuteOnOverLimit feeds the same stream from code.
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OnOverLimitCommand>(this, this._OnOverLimitButton, this.HeroOverLimitNew.OnOverLimit);
        }
        // _BindOnBaseTab guards two bindings: this button hookup and the OnBaseTabExecuted
        // subscription further down. Turning it off removes both.
        if (this._BindOnBaseTab)
        {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OnBaseTabCommand>(this, this._OnBaseTabButton, this.HeroOverLimitNew.OnBaseTab);
        }
        // Like _BindOnBaseTab, _BindOnMaterialTab controls both this button and the
        // OnMaterialTabExecuted subscription below.
        if (this._BindOnMaterialTab)
        {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OnMaterialTabCommand>(this, this._OnMaterialTabButton, this.HeroOverLimitNew.OnMaterialTab);
        }
        if (this._BindOnBaseTab)
        {
            // Subscribes to the command stream itself, so OnBaseTabExecuted runs for every
            // OnBaseTab command, including those that do not come from the button.
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnBaseTabCommand>(this, this.HeroOverLimitNew.OnBaseTab, OnBaseTabExecuted);
        }
        if (this._BindOnMaterialTab)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnMaterialTabCommand>(this, this.HeroOverLimitNew.OnMaterialTab, OnMaterialTabExecuted);
        }
        if (this._BindOnAddMaterial)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnAddMaterialCommand>(this, this.HeroOverLimitNew.OnAddMaterial, OnAddMaterialExecuted);
        }
    }
    
    /// <summary>
    /// Inspector toggle, on by default. When false, Bind skips the MaterialHero property binding.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("MaterialHero")]
    public bool _BindMaterialHero = true;
    
    /// <summary>
    /// Handles changes for the MaterialHero property.
    /// </summary>
    public virtual void MaterialHeroChanged(HeroIconViewModel arg1)
    {
    }
    
    /// <summary>
    /// Toggle for the OnLoadBaseAnimation subscription. No button is bound to this command, so
    /// OnLoadBaseAnimationExecuted runs only when something else publishes it.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnLoadBaseAnimation")]
    public bool _BindOnLoadBaseAnimation = true;
    
    /// <summary>
    /// Handles when the OnLoadBaseAnimationCommand command is executed.
    /// </summary>
    public virtual void OnLoadBaseAnimationExecuted(OnLoadBaseAnimationCommand command)
    {
    }
    
    /// <summary>
    /// Companion flag for the MaterialHeroView binding; it is passed to BindProperty along with
    /// MaterialHeroViewChanged.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("MaterialHeroView")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_MaterialHeroViewonlyWhenChanged")]
    protected bool _MaterialHeroViewOnlyWhenChanged;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("MaterialHeroView")]
    public bool _BindMaterialHeroView = true;
    
    /// <summary>
    /// Handles changes for the MaterialHeroView property.
    /// </summary>
    public virtual void MaterialHeroViewChanged(HeroIconViewModel arg1)
    {
    }
    
    /// <summary>
    /// Parent transform for the holy water item views that HolyWaterListCreateView produces; it is
    /// handed to BindToViewCollection in Bind.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("HolyWaterList")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_HolyWaterListparent")]
    protected UnityEngine.Transform _HolyWaterListParent;
    
    /// <summary>
    /// Option passed to BindToViewCollection right after the parent. The attribute carries over
    /// data stored under the old lowercase name.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("HolyWaterList")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_HolyWaterListviewFirst")]
    protected bool _HolyWaterListViewFirst;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("HolyWaterList")]
    public bool _BindHolyWaterList = true;
    
    /// <summary>
    /// Default factory for holy water item views: it asks the base InstantiateView for a view for
    /// each MaterialViewModel. Override it to build items another way.
    /// </summary>
    public virtual ViewBase HolyWaterListCreateView(ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Occurs after view has been added to the collection.
    /// </summary>
    public virtual void HolyWaterListAdded(ViewBase view)
    {
    }
    
    /// <summary>
    /// Occurs after view has been removed from the collection.
    /// </summary>
    public virtual void HolyWaterListRemoved(ViewBase view)
    {
    }
    
    /// <summary>
    /// Toggle for the OnLoadMaterialAnimation subscription. Like OnLoadBaseAnimation, this command
    /// has no button here.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnLoadMaterialAnimation")]
    public bool _BindOnLoadMaterialAnimation = true;
    
    /// <summary>
    /// Handles when the OnLoadMaterialAnimationCommand command is executed.
    /// </summary>
    public virtual void OnLoadMaterialAnimationExecuted(OnLoadMaterialAnimationCommand command)
    {
    }
    
    /// <summary>
    /// Button bound to the OnOverLimit command when _BindOnOverLimit is true.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OnOverLimit")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnOverLimitbutton")]
    protected UnityEngine.UI.Button _OnOverLimitButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnOverLimit")]
    public bool _BindOnOverLimit = true;
    
    /// <summary>
    /// Triggers the OnOverLimit command.
    /// </summary>
    public virtual void ExecuteOnOverLimit()
    {
        // Creates a new command on each call, sets the view model as Sender and pushes it through
        // OnNext. This is the same stream the button binding feeds.
        this.HeroOverLimitNew.OnOverLimit.OnNext(new OnOverLimitCommand() {
                Sender = this.HeroOverLimitNew});
    }
    
    /// <summary>
    /// Button for OnBaseTab. This view has no Execute method for that command, so raising it from
    /// code means publishing on HeroOverLimitNew.OnBaseTab.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OnBaseTab")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnBaseTabbutton")]
    protected UnityEngine.UI.Button _OnBaseTabButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnBaseTab")]
    public bool _BindOnBaseTab = true;
    
    /// <summary>
    /// Button for OnMaterialTab; as with OnBaseTab, no Execute method is offered for it here.
    /// </summary>
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OnMaterialTab")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnMaterialTabbutton")]
    protected UnityEngine.UI.Button _OnMaterialTabButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnMaterialTab")]
    public bool _BindOnMaterialTab = true;
    
    /// <summary>
    /// Handles when the OnBaseTabCommand command is executed.
    /// </summary>
    public virtual void OnBaseTabExecuted(OnBaseTabCommand command)
    {
    }
    
    /// <summary>
    /// Handles when the OnMaterialTabCommand command is executed.
    /// </summary>
    public virtual void OnMaterialTabExecuted(OnMaterialTabCommand command)
    {
    }
    
    /// <summary>
    /// Toggle for the OnAddMaterial subscription. Only the executed handler is bound, with no
    /// button, so the command must be published elsewhere.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnAddMaterial")]
    public bool _BindOnAddMaterial = true;
    
    /// <summary>
    /// Handles when the OnAddMaterialCommand command is executed.
    /// </summary>
    public virtual void OnAddMaterialExecuted(OnAddMaterialCommand command)
    {
    }
}
