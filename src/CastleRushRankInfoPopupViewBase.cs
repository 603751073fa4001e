/*
 * Unity view base for a rank-info popup that mirrors five view model collections into child views
 * and forwards button actions as commands. For each collection whose _Bind flag is set, Bind hands
 * the model's collection to BindToViewCollection. It passes the matching CreateView, Added and
 * Removed callbacks, the parent Transform for the children, and the ViewFirst flag. The two
 * rank-point lists share CastleRushRankPointViewModel and the two reward lists share
 * CastleRushRewardItemViewModel. Each Execute method publishes a fresh command on one of the popup
 * model's signals, with that model as Sender.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using System;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine.Serialization;

public class CastleRushRankInfoPopupViewBase : ViewBase
{
    
    /// <summary>
    /// Transform that the easy rank-point child views are created under. The FormerlySerializedAs
    /// name keeps values saved under the older lower-case field name.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRankPointEasyparent")]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("ListRankPointEasy")]
    [UnityEngine.HideInInspector]
    protected Transform _ListRankPointEasyParent;
    
    /// <summary>
    /// Passed to BindToViewCollection as the view-first flag for the easy rank-point list.
    /// </summary>
    [uFrame.MVVM.Attributes.UFGroup("ListRankPointEasy")]
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRankPointEasyviewFirst")]
    [UnityEngine.HideInInspector]
    protected bool _ListRankPointEasyViewFirst;
    
    /// <summary>
    /// Parent Transform for the easy reward child views. The other Parent and ViewFirst fields
    /// follow this same pattern for their own list.
    /// </summary>
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("ListRewardEasy")]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRewardEasyparent")]
    [UnityEngine.HideInInspector]
    protected Transform _ListRewardEasyParent;
    
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRewardEasyviewFirst")]
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFGroup("ListRewardEasy")]
    protected bool _ListRewardEasyViewFirst;
    
    [uFrame.MVVM.Attributes.UFGroup("ListRewardNormal")]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRewardNormalparent")]
    [UnityEngine.SerializeField]
    protected Transform _ListRewardNormalParent;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRewardNormalviewFirst")]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("ListRewardNormal")]
    [UnityEngine.HideInInspector]
    protected bool _ListRewardNormalViewFirst;
    
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRankPointNormalparent")]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("ListRankPointNormal")]
    [UnityEngine.HideInInspector]
    protected Transform _ListRankPointNormalParent;
    
    [UnityEngine.SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRankPointNormalviewFirst")]
    [uFrame.MVVM.Attributes.UFGroup("ListRankPointNormal")]
    [UnityEngine.HideInInspector]
    protected bool _ListRankPointNormalViewFirst;
    
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRankScoreparent")]
    [UnityEngine.SerializeField]
    [uFrame.MVVM.Attributes.UFGroup("ListRankScore")]
    protected Transform _ListRankScoreParent;
    
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ListRankScoreviewFirst")]
    [uFrame.MVVM.Attributes.UFGroup("ListRankScore")]
    [UnityEngine.SerializeField]
    protected bool _ListRankScoreViewFirst;
    
    /// <summary>
    /// Each _Bind flag defaults to true. Clearing one on a serialized instance makes Bind skip that
    /// collection entirely, so its CreateView, Added and Removed callbacks are never wired.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("ListRankPointEasy")]
    [UnityEngine.HideInInspector]
    public bool _BindListRankPointEasy = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ListRewardEasy")]
    [UnityEngine.HideInInspector]
    public bool _BindListRewardEasy = true;
    
    [UnityEngine.HideInInspector]
    [uFrame.MVVM.Attributes.UFToggleGroup("ListRewardNormal")]
    public bool _BindListRewardNormal = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ListRankPointNormal")]
    [UnityEngine.HideInInspector]
    public bool _BindListRankPointNormal = true;
    
    [uFrame.MVVM.Attributes.UFToggleGroup("ListRankScore")]
    [UnityEngine.HideInInspector]
    public bool _BindListRankScore = true;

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
            return typeof(CastleRushRankInfoPopupViewModel);
        }
    }
    
    public CastleRushRankInfoPopupViewModel CastleRushRankInfoPopup
    {
        get
        {
            return ((CastleRushRankInfoPopupViewModel)(ViewModelObject));
        }
    }
    
    /// <summary>
    /// Only the base initialization runs; nothing from the inspector is copied onto this model.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    
    public override void Bind()
    {
        // Base binding runs first. The five collections are then bound one after another, each
        // depending only on its own flag.
        base.Bind();
        // Bind fields to controls
        if ((this._BindListRankPointEasy == true))
        {
            // Bind view model collection to view collection.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<CastleRushRankPointViewModel>(this, this.CastleRushRankInfoPopup.ListRankPointEasy, this.ListRankPointEasyCreateView, this.ListRankPointEasyAdded, this.ListRankPointEasyRemoved, this._ListRankPointEasyParent, this._ListRankPointEasyViewFirst);
        }
        // Bind fields to controls
        if ((this._BindListRewardEasy == true))
        {
            // Bind view model collection to view collection.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<CastleRushRewardItemViewModel>(this, this.CastleRushRankInfoPopup.ListRewardEasy, this.ListRewardEasyCreateView, this.ListRewardEasyAdded, this.ListRewardEasyRemoved, this._ListRewardEasyParent, this._ListRewardEasyViewFirst);
        }
        // Bind fields to controls
        if ((this._BindListRewardNormal == true))
        {
            // Bind view model collection to view collection.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<CastleRushRewardItemViewModel>(this, this.CastleRushRankInfoPopup.ListRewardNormal, this.ListRewardNormalCreateView, this.ListRewardNormalAdded, this.ListRewardNormalRemoved, this._ListRewardNormalParent, this._ListRewardNormalViewFirst);
        }
        // Bind fields to controls
        if ((this._BindListRankPointNormal == true))
        {
            // Bind view model collection to view collection.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<CastleRushRankPointViewModel>(this, this.CastleRushRankInfoPopup.ListRankPointNormal, this.ListRankPointNormalCreateView, this.ListRankPointNormalAdded, this.ListRankPointNormalRemoved, this._ListRankPointNormalParent, this._ListRankPointNormalViewFirst);
        }
        // Bind fields to controls
        if ((this._BindListRankScore == true))
        {
            // Bind view model collection to view collection.
            uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<CastleRushRankScoreViewModel>(this, this.CastleRushRankInfoPopup.ListRankScore, this.ListRankScoreCreateView, this.ListRankScoreAdded, this.ListRankScoreRemoved, this._ListRankScoreParent, this._ListRankScoreViewFirst);
        }
    }
    
    /// <summary>
    /// The default factory delegates to the base InstantiateView with the entry's view model.
    /// Override it to change how an easy rank-point child view is produced.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase ListRankPointEasyCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Empty hook that receives each easy rank-point view from the binding. Every other Added and
    /// Removed method below is empty in the same way.
    /// </summary>
    public virtual void ListRankPointEasyAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void ListRankPointEasyRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Same default factory as the easy rank-point list, used here for easy reward children.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase ListRewardEasyCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void ListRewardEasyAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void ListRewardEasyRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Factory for normal reward children, again only the base InstantiateView.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase ListRewardNormalCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void ListRewardNormalAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void ListRewardNormalRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual uFrame.MVVM.Views.ViewBase ListRankPointNormalCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void ListRankPointNormalAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void ListRankPointNormalRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Factory for rank-score children, likewise delegating to InstantiateView.
    /// </summary>
    public virtual uFrame.MVVM.Views.ViewBase ListRankScoreCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return base.InstantiateView(viewModel);
    }
    
    public virtual void ListRankScoreAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void ListRankScoreRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Publishes a new TestCommand on the model's Test signal with the model as Sender. The cast
    /// throws if ViewModelObject is another type.
    /// </summary>
    public virtual void ExecuteTest()
    {
        ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)).Test.OnNext(new TestCommand()
        {
            Sender = ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)),
        });
    }
    
    /// <summary>
    /// Follows the same pattern as ExecuteTest, but for the LoadRankPointEasy signal. The cast is
    /// evaluated twice: once to reach the signal and once for Sender.
    /// </summary>
    public virtual void ExecuteLoadRankPointEasy()
    {
        ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)).LoadRankPointEasy.OnNext(new LoadRankPointEasyCommand()
        {
            Sender = ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)),
        });
    }
    
    /// <summary>
    /// Publishes LoadRewardEasyCommand in the same way.
    /// </summary>
    public virtual void ExecuteLoadRewardEasy()
    {
        ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)).LoadRewardEasy.OnNext(new LoadRewardEasyCommand()
        {
            Sender = ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)),
        });
    }
    
    /// <summary>
    /// Publishes LoadRewardNormalCommand in the same way.
    /// </summary>
    public virtual void ExecuteLoadRewardNormal()
    {
        ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)).LoadRewardNormal.OnNext(new LoadRewardNormalCommand()
        {
            Sender = ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)),
        });
    }
    
    /// <summary>
    /// Publishes LoadRankScoreCommand in the same way.
    /// </summary>
    public virtual void ExecuteLoadRankScore()
    {
        ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)).LoadRankScore.OnNext(new LoadRankScoreCommand()
        {
            Sender = ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)),
        });
    }
    
    /// <summary>
    /// Close only publishes a command; the view does not hide or destroy itself here.
    /// </summary>
    public virtual void ExecuteClose()
    {
        ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)).Close.OnNext(new CloseCommand()
        {
            Sender = ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)),
        });
    }
    
    /// <summary>
    /// Sends the command for the normal rank-point list, following the same pattern as the others.
    /// </summary>
    public virtual void ExecuteLoadRankPointNormal()
    {
        ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)).LoadRankPointNormal.OnNext(new LoadRankPointNormalCommand()
        {
            Sender = ((CastleRushRankInfoPopupViewModel)(this.ViewModelObject)),
        });
    }
}
