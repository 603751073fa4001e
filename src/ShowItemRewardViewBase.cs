/*
 * Drives a reward view from a ShowItemRewardViewModel. InitializeViewModel seeds the model's
 * RewardName from the serialized inspector value. Bind then wires the Items collection, the
 * RewardName property and the LoadRewardData command to virtual hooks, which are empty here and
 * left to subclasses. Each binding is gated by its own _Bind flag, so turning one off skips that
 * subscription entirely. ExecuteLoadRewardData sends the command the other way, from the view into
 * the model's stream.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
#pragma warning disable
using System;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine;
using UnityEngine.Serialization;


public partial class ShowItemRewardViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField]
    [HideInInspector]
    [UFGroup("Items")]
    [FormerlySerializedAs("_Itemsparent")]
    protected Transform _ItemsParent;

    [SerializeField]
    [UFGroup("Items")]
    [FormerlySerializedAs("_ItemsviewFirst")]
    [HideInInspector]
    protected Boolean _ItemsViewFirst;

    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_RewardNameonlyWhenChanged")]
    [UFGroup("RewardName")]
    protected Boolean _RewardNameOnlyWhenChanged;

    [SerializeField]
    [UFGroup("View Model Properties")]
    [HideInInspector]
    public string _RewardName;

    [UFToggleGroup("Items")]
    [HideInInspector]
    public bool _BindItems = true;
    
    [UFToggleGroup("RewardName")]
    [HideInInspector]
    public bool _BindRewardName = true;
    
    [UFToggleGroup("LoadRewardData")]
    [HideInInspector]
    public bool _BindLoadRewardData = true;
    

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(ShowItemRewardViewModel);
        }
    }
    
    public ShowItemRewardViewModel ShowItemReward
    {
        get
        {
            // Hard cast: if ViewModelObject holds any other view model type, this throws
            // InvalidCastException rather than returning null.
            return ((ShowItemRewardViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        // Base initialization runs before the copy below, so the serialized _RewardName overrides
        // any RewardName value the base call leaves in the model.
        base.InitializeViewModel(model);
        var viewModel = ((ShowItemRewardViewModel)(model));
        viewModel.RewardName = this._RewardName;
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ((this._BindItems == true))
        {
            // The item list is typed as object (the view model's collection), so each item gets
            // whatever view InstantiateView resolves for its own type.
            this.BindToViewCollection<object>(this.ShowItemReward.Items, this.ItemsCreateView, this.ItemsAdded, this.ItemsRemoved, this._ItemsParent, this._ItemsViewFirst);
        }
        if ((this._BindRewardName == true))
        {
            // _RewardNameOnlyWhenChanged is forwarded as read at this moment. RewardNameChanged is
            // the receiving hook and is empty in this class.
            this.BindProperty<string>(this.ShowItemReward.RewardNameProperty, this.RewardNameChanged, this._RewardNameOnlyWhenChanged);
        }
        if ((this._BindLoadRewardData == true))
        {
            this.BindCommandExecuted<LoadRewardDataCommand>(this.ShowItemReward.LoadRewardData, this.LoadRewardDataExecuted);
        }
    }
    
    /// <summary>
    /// Default factory for Items entries. It delegates to InstantiateView with the entry's view
    /// model; override it to choose a different view per entry.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase ItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void ItemsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void ItemsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void RewardNameChanged(string arg1)
    {
    }
    
    public virtual void LoadRewardDataExecuted(LoadRewardDataCommand command)
    {
    }
    
    public virtual void ExecuteLoadRewardData()
    {
        // Builds a fresh command with only Sender set and no argument, then pushes it with OnNext.
        // LoadRewardDataExecuted fires only if _BindLoadRewardData was true when Bind ran.
        this.ShowItemReward.LoadRewardData.OnNext(new LoadRewardDataCommand()
        {
            Sender = this.ShowItemReward
        });
    }
}
