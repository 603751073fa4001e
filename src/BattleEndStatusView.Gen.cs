/*
 * Defines the shared base view for the battle-end screens: it copies two inspector values into a
 * BattleEndStatusViewModel, wires the model's commands and properties to overridable handlers, and
 * offers methods that push commands back into the model. InitializeViewModel runs first and seeds
 * HeroLeader and ResultData. Bind then connects each command or property whose _Bind flag is set,
 * so a cleared flag leaves its handler unwired. The empty virtual handlers are left for subclasses
 * to override, and several views derive from this class through BattleEndStatusView.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using UnityEngine.Serialization;

public class BattleEndStatusViewBase : ViewBase {
    
    /// <summary>
    /// Holds another view, not a view model. InitializeViewModel resolves it into a
    /// HeroAnimationViewModel through ViewService.
    /// </summary>
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public ViewBase _HeroLeader;
    
    [UFGroup("View Model Properties")]
    [HideInInspector]
    [SerializeField]
    public BattleResultData _ResultData;
    
    /// <summary>
    /// Passed as the third argument of BindProperty for ResultData. FormerlySerializedAs keeps
    /// values that were saved under the older lower-case field name.
    /// </summary>
    [FormerlySerializedAs("_ResultDataonlyWhenChanged")]
    [HideInInspector]
    [SerializeField]
    [UFGroup("ResultData")]
    protected bool _ResultDataOnlyWhenChanged;
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("HeroLeader")]
    [FormerlySerializedAs("_HeroLeaderonlyWhenChanged")]
    protected bool _HeroLeaderOnlyWhenChanged;
    
    /// <summary>
    /// Every _Bind flag defaults to true and gates exactly one binding in Bind. If a flag is set
    /// false in the inspector, the matching Executed or Changed handler is never called.
    /// </summary>
    [UFToggleGroup("LoadHeroLeader")]
    [HideInInspector]
    public bool _BindLoadHeroLeader = true;
    
    [UFToggleGroup("GoHome")]
    [HideInInspector]
    public bool _BindGoHome = true;
    
    [UFToggleGroup("ShowBattleResult")]
    [HideInInspector]
    public bool _BindShowBattleResult = true;
    
    [UFToggleGroup("CheckGoContinueOrOpenReward")]
    [HideInInspector]
    public bool _BindCheckGoContinueOrOpenReward = true;
    
    [UFToggleGroup("ResultData")]
    [HideInInspector]
    public bool _BindResultData = true;
    
    [UFToggleGroup("GoContinue")]
    [HideInInspector]
    public bool _BindGoContinue = true;
    
    [UFToggleGroup("HeroLeader")]
    [HideInInspector]
    public bool _BindHeroLeader = true;
    
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    public override Type ViewModelType {
        get {
            return typeof(BattleEndStatusViewModel);
        }
    }
    
    /// <summary>
    /// The cast throws InvalidCastException when the bound model is not a BattleEndStatusViewModel.
    /// Subclasses that override ViewModelType therefore still need a model this cast accepts,
    /// because this class's Bind reads every binding source through this accessor.
    /// </summary>
    public BattleEndStatusViewModel BattleEndStatus {
        get {
            return ((BattleEndStatusViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
        var vm = ((BattleEndStatusViewModel)(model));
        // When the reference is null, no fetch happens and HeroLeader becomes null. The `as` cast
        // also gives null when the fetched view model is not a HeroAnimationViewModel, so
        // HeroLeader can be null either way.
        vm.HeroLeader = _HeroLeader == null ? null : ViewService.FetchViewModel(_HeroLeader) as HeroAnimationViewModel;
        vm.ResultData = _ResultData;
    }
    
    public override void Bind() {
        // Base bindings are set up before this view's own bindings, so handlers here attach after
        // the ones the base class creates.
        base.Bind();
        if (_BindLoadHeroLeader) {
            this.BindCommandExecuted<LoadHeroLeaderCommand>(BattleEndStatus.LoadHeroLeader, LoadHeroLeaderExecuted);
        }
        if (_BindGoHome) {
            this.BindCommandExecuted<GoHomeCommand>(BattleEndStatus.GoHome, GoHomeExecuted);
        }
        if (_BindShowBattleResult) {
            this.BindCommandExecuted<ShowBattleResultCommand>(BattleEndStatus.ShowBattleResult, ShowBattleResultExecuted);
        }
        if (_BindCheckGoContinueOrOpenReward) {
            this.BindCommandExecuted<CheckGoContinueOrOpenRewardCommand>(BattleEndStatus.CheckGoContinueOrOpenReward, CheckGoContinueOrOpenRewardExecuted);
        }
        if (_BindResultData) {
            // The ResultData and HeroLeader bindings call their Changed handler with the
            // property's new value. The stored OnlyWhenChanged flag is forwarded as it stands.
            this.BindProperty<BattleResultData>(BattleEndStatus.ResultDataProperty, ResultDataChanged, _ResultDataOnlyWhenChanged);
        }
        if (_BindGoContinue) {
            this.BindCommandExecuted<GoContinueCommand>(BattleEndStatus.GoContinue, GoContinueExecuted);
        }
        if (_BindHeroLeader) {
            this.BindProperty<HeroAnimationViewModel>(BattleEndStatus.HeroLeaderProperty, HeroLeaderChanged, _HeroLeaderOnlyWhenChanged);
        }
    }
    
    #region View Methods
    
    /// <summary>
    /// All handlers in this region are empty. A subclass overrides them to react, and each is
    /// called only if its _Bind flag was true when Bind ran.
    /// </summary>
    public virtual void LoadHeroLeaderExecuted(LoadHeroLeaderCommand command) {
    }

    public virtual void GoHomeExecuted(GoHomeCommand command) {
    }

    public virtual void ShowBattleResultExecuted(ShowBattleResultCommand command) {
    }

    public virtual void CheckGoContinueOrOpenRewardExecuted(CheckGoContinueOrOpenRewardCommand command) {
    }

    public virtual void ResultDataChanged(BattleResultData arg1) {
    }

    public virtual void GoContinueExecuted(GoContinueCommand command) {
    }

    public virtual void HeroLeaderChanged(HeroAnimationViewModel arg1) {
    }
    #endregion

    /// <summary>
    /// Each Execute method builds a fresh command, sets Sender to the bound view model and pushes
    /// it into that command's stream with OnNext. Any handler bound through BindCommandExecuted
    /// then receives it.
    /// </summary>
    public virtual void ExecuteShowBattleResult() {
        BattleEndStatus.ShowBattleResult.OnNext(new ShowBattleResultCommand() {
            Sender = BattleEndStatus ,
        });
    }
    
    public virtual void ExecuteGoContinue() {
        BattleEndStatus.GoContinue.OnNext(new GoContinueCommand() {
            Sender = BattleEndStatus ,
        });
    }
    
    public virtual void ExecuteLoadHeroLeader() {
        BattleEndStatus.LoadHeroLeader.OnNext(new LoadHeroLeaderCommand() {
            Sender = BattleEndStatus ,
        });
    }
    
    public virtual void ExecuteCheckGoContinueOrOpenReward() {
        BattleEndStatus.CheckGoContinueOrOpenReward.OnNext(new CheckGoContinueOrOpenRewardCommand() {
            Sender = BattleEndStatus ,
        });
    }
    
    public virtual void ExecuteGoHome() {
        BattleEndStatus.GoHome.OnNext(new GoHomeCommand() {
            Sender = BattleEndStatus ,
        });
    }
    
    /// <summary>
    /// Same as the parameterless overload, except that the result data travels in the command's
    /// Argument. The other overload leaves Argument at its default.
    /// </summary>
    public virtual void ExecuteShowBattleResult(BattleResultData arg) {
        BattleEndStatus.ShowBattleResult.OnNext(new ShowBattleResultCommand() {
            Sender = BattleEndStatus ,            Argument = arg,
        });
    }
}
