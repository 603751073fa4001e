/*
 * Presents a ShowMultipleRewardViewModel as a list. Bind mirrors its RewardItems collection into
 * child views, one per ShowMultipleRewardItemViewModel; views are created by RewardItemsCreateView
 * and reported through the empty Added and Removed hooks. The view seeds no model properties at
 * initialization, and ExecuteLoadRewardData is its only way to send a command back.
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


public partial class ShowMultipleRewardViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_RewardItemsparent")]
    [UFGroup("RewardItems")]
    protected Transform _RewardItemsParent;

    [FormerlySerializedAs("_RewardItemsviewFirst")]
    [HideInInspector]
    [SerializeField]
    [UFGroup("RewardItems")]
    protected Boolean _RewardItemsViewFirst;
    
    [UFToggleGroup("RewardItems")]
    [HideInInspector]
    public bool _BindRewardItems = true;
    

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
            return typeof(ShowMultipleRewardViewModel);
        }
    }
    
    public ShowMultipleRewardViewModel ShowMultipleReward
    {
        get
        {
            return ((ShowMultipleRewardViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ((this._BindRewardItems == true))
        {
            // When _BindRewardItems is false this is skipped entirely, and no child views are
            // created for the collection.
            this.BindToViewCollection<ShowMultipleRewardItemViewModel>(this.ShowMultipleReward.RewardItems, this.RewardItemsCreateView, this.RewardItemsAdded, this.RewardItemsRemoved, this._RewardItemsParent, this._RewardItemsViewFirst);
        }
    }
    
    public virtual uFrame.MVVM.Views.ViewBase RewardItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // Default per-item factory; override it to choose a different view for an entry.
        return this.InstantiateView(viewModel);
    }
    
    public virtual void RewardItemsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void RewardItemsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void ExecuteLoadRewardData()
    {
        // Sends a LoadRewardDataCommand onto the model's stream with only Sender set.
        this.ShowMultipleReward.LoadRewardData.OnNext(new LoadRewardDataCommand()
        {
            Sender = this.ShowMultipleReward
        });
    }
}
