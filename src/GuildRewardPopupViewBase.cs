/*
 * Binds a guild reward popup to its model. The popup has no seeded properties, so
 * InitializeViewModel only defers to the base. Bind attaches the ListReward collection, creating
 * one view per GuildRewardRowViewModel under the chosen parent. ExecuteLoadList and ExecuteClose
 * publish commands with the popup's model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class GuildRewardPopupViewBase : uFrame.MVVM.Views.ViewBase {
    
    /// <summary>
    /// Parent transform for reward row views; FormerlySerializedAs keeps values saved under the old
    /// name.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [FormerlySerializedAs("_ListRewardparent")]
    [uFrame.MVVM.Attributes.UFGroup("ListReward")]
    [UnityEngine.SerializeField()]
    protected UnityEngine.Transform _ListRewardParent;
    
    /// <summary>
    /// Passed as is as the last argument of BindToViewCollection.
    /// </summary>
    [UnityEngine.HideInInspector()]
    [FormerlySerializedAs("_ListRewardviewFirst")]
    [UnityEngine.SerializeField()]
    [uFrame.MVVM.Attributes.UFGroup("ListReward")]
    protected bool _ListRewardViewFirst;
    
    /// <summary>
    /// False skips the reward list binding, so no row views are created by it.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("ListReward")]
    [UnityEngine.HideInInspector()]
    public bool _BindListReward = true;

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
            return typeof(GuildRewardPopupViewModel);
        }
    }

    /// <summary>
    /// Casts ViewModelObject; throws if the model is not a GuildRewardPopupViewModel.
    /// </summary>
    public GuildRewardPopupViewModel GuildRewardPopup
    {
        get
        {
            return ((GuildRewardPopupViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
        if (this._BindListReward) {
            // Row views are made by ListRewardCreateView and reported to the Added and Removed
            // hooks.
            ViewBindings.BindToViewCollection<GuildRewardRowViewModel>(this, this.GuildRewardPopup.ListReward, ListRewardCreateView, ListRewardAdded, ListRewardRemoved, this._ListRewardParent, this._ListRewardViewFirst);
        }
    }

    /// <summary>
    /// Creates one reward row view from its model through InstantiateView.
    /// </summary>
    public virtual ViewBase ListRewardCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }

    public virtual void ListRewardAdded(ViewBase view)
    {
    }

    public virtual void ListRewardRemoved(ViewBase view)
    {
    }

    /// <summary>
    /// Publishes LoadListCommand; the list fills only through whatever handles that command.
    /// </summary>
    public virtual void ExecuteLoadList()
    {
        this.GuildRewardPopup.LoadList.OnNext(new LoadListCommand() {
                    Sender = GuildRewardPopup});
    }

    public virtual void ExecuteClose()
    {
        this.GuildRewardPopup.Close.OnNext(new CloseCommand() {
                    Sender = GuildRewardPopup});
    }
}
