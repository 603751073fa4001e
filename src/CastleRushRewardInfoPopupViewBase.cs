/*
 * Base view for a reward info popup. On initialization it copies the serialized Reward and
 * RewardPackage into its view model. Bind connects both properties to overridable change handlers,
 * and it mirrors the view model's ListReward collection as child views under _ListRewardParent.
 * The Execute methods push LoadListReward, Close and OnShow commands into the view model's command
 * streams, each tagged with the view model as Sender, so whatever subscribes to those streams can
 * act. Every binding can be switched off separately through its _Bind flag.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.IOC;
using UnityEngine.Serialization;




public class CastleRushRewardInfoPopupViewBase : ViewBase {
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public RewardInRush _Reward;

    /// <summary>
    /// Determines whether or not to trigger the handler when the property value is set the same as its present value.
    /// </summary>
    [FormerlySerializedAs("_RewardonlyWhenChanged")]
    [SerializeField]
    [UFGroup("Reward")]
    [HideInInspector]
    protected bool _RewardOnlyWhenChanged = false;

    /// <summary>
    /// Passed to the RewardPackage binding; the doc comment on _RewardOnlyWhenChanged applies here
    /// in the same way.
    /// </summary>
    [UFGroup("RewardPackage")]
    [FormerlySerializedAs("_RewardPackageonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    protected bool _RewardPackageOnlyWhenChanged = false;

    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public MasterRewardPackage _RewardPackage;

    /// <summary>
    /// Transform under which child views created for ListReward items are placed;
    /// BindToViewCollection receives it directly.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_ListRewardparent")]
    [HideInInspector]
    [UFGroup("ListReward")]
    protected Transform _ListRewardParent;

    /// <summary>
    /// Forwarded as the last argument of BindToViewCollection for ListReward; its effect is decided
    /// by that binding, not by this class.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("_ListRewardviewFirst")]
    [HideInInspector]
    [UFGroup("ListReward")]
    protected bool _ListRewardViewFirst;

    [HideInInspector]
    [UFToggleGroup("ListReward")]
    public bool _BindListReward = true;

    [HideInInspector]
    [UFToggleGroup("Reward")]
    public bool _BindReward = true;

    [HideInInspector]
    [UFToggleGroup("RewardPackage")]
    public bool _BindRewardPackage = true;
    
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
    }
    
    public override Type ViewModelType {
        get { return typeof(CastleRushRewardInfoPopupViewModel); }
    }
    
    public CastleRushRewardInfoPopupViewModel CastleRushRewardInfoPopup {
        get { return (CastleRushRewardInfoPopupViewModel)ViewModelObject; }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        CastleRushRewardInfoPopupViewModel castleRushRewardInfoPopupViewModel = ((CastleRushRewardInfoPopupViewModel)(model));
        castleRushRewardInfoPopupViewModel.Reward = _Reward;
        // Both properties are seeded before Bind runs, so the handlers bound later see these
        // inspector values as the current state.
        castleRushRewardInfoPopupViewModel.RewardPackage = _RewardPackage;
    }
    
    public override void Bind() {
        base.Bind();
        // The collection binding is set up first, then the two property bindings; each flag is
        // checked on its own, so disabling one leaves the others active.
        if ((_BindListReward == true)) {
            ViewBindings.BindToViewCollection<RewardPackageChildViewModel>(this, CastleRushRewardInfoPopup.ListReward, ListRewardCreateView, ListRewardAdded, ListRewardRemoved, _ListRewardParent, _ListRewardViewFirst);
        }
        if ((_BindReward == true)) {
            ViewBindings.BindProperty<RewardInRush>(this, CastleRushRewardInfoPopup.RewardProperty, RewardChanged, _RewardOnlyWhenChanged);
        }
        if ((_BindRewardPackage == true)) {
            ViewBindings.BindProperty<MasterRewardPackage>(this, CastleRushRewardInfoPopup.RewardPackageProperty, RewardPackageChanged, _RewardPackageOnlyWhenChanged);
        }
    }
    
    /// <summary>
    /// Default factory used by the ListReward binding: it builds a view for each
    /// RewardPackageChildViewModel through InstantiateView. Override it to create or configure
    /// child views differently.
    /// </summary>
    public virtual ViewBase ListRewardCreateView(ViewModel viewModel) {
        return InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Called by the collection binding with the view made for an added item; empty by default.
    /// </summary>
    public virtual void ListRewardAdded(ViewBase view) {
    }
    
    public virtual void ListRewardRemoved(ViewBase view) {
    }
    
    public virtual void RewardChanged(RewardInRush arg1) {
    }
    
    public virtual void RewardPackageChanged(MasterRewardPackage arg1) {
    }
    
    public virtual void ExecuteLoadListReward() {
        // Sender is set to this popup's view model, so subscribers of LoadListReward can tell
        // which instance issued the command.
        CastleRushRewardInfoPopup.LoadListReward.OnNext(new LoadListRewardCommand(){Sender = CastleRushRewardInfoPopup});
    }
    
    /// <summary>
    /// Publishes a CloseCommand on the view model's Close stream; closing happens only if something
    /// subscribed to that stream handles it.
    /// </summary>
    public virtual void ExecuteClose() {
        CastleRushRewardInfoPopup.Close.OnNext(new CloseCommand(){Sender = CastleRushRewardInfoPopup});
    }
    
    public virtual void ExecuteOnShow() {
        CastleRushRewardInfoPopup.OnShow.OnNext(new OnShowCommand(){Sender = CastleRushRewardInfoPopup});
    }
}
