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
/// This class is used on the 'HeroRankUpNew' view.
/// </summary>
public class HeroRankUpNewViewBase : StrengthenCommonView 
{
    /// <summary>
    /// The default identifier used to label this view.
    /// </summary>
    public override string DefaultIdentifier
    {
        // Returns the base identifier unchanged, so this view takes whatever label the common
        // strengthen view gives it.
        get
        {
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
            return typeof(HeroRankUpNewViewModel);
        }
    }
    
    /// <summary>
    /// Gets the view-model for this view.
    /// </summary>
    public HeroRankUpNewViewModel HeroRankUpNew
    {
        get
        {
            // This is a direct cast, so it throws if ViewModelObject holds another view model
            // type, and it returns null before a view model is attached.
            return ((HeroRankUpNewViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Performs custom view model initialization.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        // No editor values are copied into this view model, so all of its starting state comes
        // from the base or from the view model itself.
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        // The base bindings are made first, and each binding below is then added only if its
        // editor toggle is on.
        base.Bind();
        if (this._BindHolyWaterList)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<MaterialViewModel>(this, this.HeroRankUpNew.HolyWaterList, HolyWaterListCreateView, HolyWaterListAdded, HolyWaterListRemoved, _HolyWaterListParent, _HolyWaterListViewFirst);
        }
        if (this._BindOnRankUpInfo)
        {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OnRankUpInfoCommand>(this, this._OnRankUpInfoButton, this.HeroRankUpNew.OnRankUpInfo);
        }
        if (this._BindOnLoadBaseAnimation)
        {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted<OnLoadBaseAnimationCommand>(this, this.HeroRankUpNew.OnLoadBaseAnimation, OnLoadBaseAnimationExecuted);
        }
        if (this._BindOnRankUp)
        {
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand<OnRankUpCommand>(this, this._OnRankUpButton, this.HeroRankUpNew.OnRankUp);
        }
    }
    
    /// <summary>
    /// The created views for the holy water list are placed under this transform. These fields are
    /// declared again in this class, apart from any in the base.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFGroup("HolyWaterList")]
    [UnityEngine.SerializeField()]
    [UnityEngine.Serialization.FormerlySerializedAs("_HolyWaterListparent")]
    protected UnityEngine.Transform _HolyWaterListParent;
    
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("HolyWaterList")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_HolyWaterListviewFirst")]
    protected bool _HolyWaterListViewFirst;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("HolyWaterList")]
    public bool _BindHolyWaterList = true;
    
    /// <summary>
    /// Views for holy water list items are created through the base InstantiateView. Override this
    /// to choose a different prefab or set up each item.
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
    
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OnRankUpInfo")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnRankUpInfobutton")]
    protected UnityEngine.UI.Button _OnRankUpInfoButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnRankUpInfo")]
    public bool _BindOnRankUpInfo = true;
    
    /// <summary>
    /// Triggers the OnRankUpInfo command.
    /// </summary>
    public virtual void ExecuteOnRankUpInfo()
    {
        this.HeroRankUpNew.OnRankUpInfo.OnNext(new OnRankUpInfoCommand() {
                Sender = this.HeroRankUpNew});
    }
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnLoadBaseAnimation")]
    public bool _BindOnLoadBaseAnimation = true;
    
    /// <summary>
    /// Handles when the OnLoadBaseAnimationCommand command is executed.
    /// </summary>
    public virtual void OnLoadBaseAnimationExecuted(OnLoadBaseAnimationCommand command)
    {
    }
    
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("OnRankUp")]
    [UnityEngine.HideInInspector()]
    [UnityEngine.Serialization.FormerlySerializedAs("_OnRankUpbutton")]
    protected UnityEngine.UI.Button _OnRankUpButton;
    
    [UnityEngine.HideInInspector()]
    [uFrame.MVVM.Attributes.UFToggleGroup("OnRankUp")]
    public bool _BindOnRankUp = true;
    
    /// <summary>
    /// Triggers the OnRankUp command.
    /// </summary>
    public virtual void ExecuteOnRankUp()
    {
        this.HeroRankUpNew.OnRankUp.OnNext(new OnRankUpCommand() {
                Sender = this.HeroRankUpNew});
    }
    
    /// <summary>
    /// Triggers the OnInitHolyWater command.
    /// </summary>
    public virtual void ExecuteOnInitHolyWater()
    {
        // The view model is used as the Sender, so handlers can tell which screen sent the
        // command.
        this.HeroRankUpNew.OnInitHolyWater.OnNext(new OnInitHolyWaterCommand() {
                Sender = this.HeroRankUpNew});
    }
}
