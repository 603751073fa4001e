/*
 * Base view for one quest entry. Its hidden serialized fields hold starting values that
 * InitializeViewModel copies into the QuestItemViewModel. Bind then subscribes overridable hooks
 * to nine properties and to the ClaimReward command. Each subscription has a _Bind toggle, and
 * each property binding also passes an OnlyWhenChanged flag to BindProperty. The Execute methods
 * send LoadQuestItem or ClaimReward commands into the view model with the view model as Sender,
 * and one ClaimReward overload also carries a bool Argument. Every hook is empty here.
 */
using System;
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
public class QuestItemViewBase : ViewBase
{
    /// <summary>
    /// Inspector seed values for the view model, grouped under View Model Properties. The code
    /// copies them only in InitializeViewModel, so editing them afterwards does not reach the view
    /// model.
    /// </summary>
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int32 _CurrentConditionValue ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public QuestStatus _Status ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Boolean _IsComplete ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int32 _MaxConditionValue ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.String _RewardNum ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int64 _QuestIcon ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.String _Name ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.String _Description ;
    [UFGroup("View Model Properties")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    public System.Int64 _RewardIcon ;
    /// <summary>
    /// Per-property flag passed as the last argument of BindProperty. The FormerlySerializedAs name
    /// keeps values saved under the older lowercase spelling. ClaimReward has no such flag because
    /// it is bound with BindCommandExecuted.
    /// </summary>
    [UFGroup("RewardNum")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_RewardNumonlyWhenChanged")]
    protected System.Boolean _RewardNumOnlyWhenChanged;
    [UFGroup("QuestIcon")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_QuestIcononlyWhenChanged")]
    protected System.Boolean _QuestIconOnlyWhenChanged;
    [UFGroup("CurrentConditionValue")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentConditionValueonlyWhenChanged")]
    protected System.Boolean _CurrentConditionValueOnlyWhenChanged;
    [UFGroup("RewardIcon")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_RewardIcononlyWhenChanged")]
    protected System.Boolean _RewardIconOnlyWhenChanged;
    [UFGroup("Name")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
    protected System.Boolean _NameOnlyWhenChanged;
    [UFGroup("Description")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_DescriptiononlyWhenChanged")]
    protected System.Boolean _DescriptionOnlyWhenChanged;
    [UFGroup("IsComplete")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_IsCompleteonlyWhenChanged")]
    protected System.Boolean _IsCompleteOnlyWhenChanged;
    [UFGroup("Status")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_StatusonlyWhenChanged")]
    protected System.Boolean _StatusOnlyWhenChanged;
    [UFGroup("MaxConditionValue")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_MaxConditionValueonlyWhenChanged")]
    protected System.Boolean _MaxConditionValueOnlyWhenChanged;
    /// <summary>
    /// Toggles checked in Bind; clearing one leaves its hook unsubscribed. LoadQuestItem has no
    /// toggle because Bind never subscribes to it.
    /// </summary>
    [UFToggleGroup("RewardNum")]
    [UnityEngine.HideInInspector]
    public bool _BindRewardNum = true;
    [UFToggleGroup("QuestIcon")]
    [UnityEngine.HideInInspector]
    public bool _BindQuestIcon = true;
    [UFToggleGroup("CurrentConditionValue")]
    [UnityEngine.HideInInspector]
    public bool _BindCurrentConditionValue = true;
    [UFToggleGroup("RewardIcon")]
    [UnityEngine.HideInInspector]
    public bool _BindRewardIcon = true;
    [UFToggleGroup("ClaimReward")]
    [UnityEngine.HideInInspector]
    public bool _BindClaimReward = true;
    [UFToggleGroup("Name")]
    [UnityEngine.HideInInspector]
    public bool _BindName = true;
    [UFToggleGroup("Description")]
    [UnityEngine.HideInInspector]
    public bool _BindDescription = true;
    [UFToggleGroup("IsComplete")]
    [UnityEngine.HideInInspector]
    public bool _BindIsComplete = true;
    [UFToggleGroup("Status")]
    [UnityEngine.HideInInspector]
    public bool _BindStatus = true;
    [UFToggleGroup("MaxConditionValue")]
    [UnityEngine.HideInInspector]
    public bool _BindMaxConditionValue = true;
    public override string DefaultIdentifier
    {
        get { return base.DefaultIdentifier;}
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (QuestItemViewModel);
        }
    }
    /// <summary>
    /// Repeats the cast of ViewModelObject on every access. Bind and the Execute methods all go
    /// through it, so they need the view model attached.
    /// </summary>
    public QuestItemViewModel QuestItem
    {
        get
        {
            return (QuestItemViewModel)ViewModelObject;
        }
    }
    /// <summary>
    /// Runs the base initialization first, then overwrites the nine properties with the serialized
    /// values, so a view model initialized through this view starts with the inspector values. The
    /// cast throws if the model is not a QuestItemViewModel.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        var vm = (QuestItemViewModel)model;
        vm.CurrentConditionValue = _CurrentConditionValue;
        vm.Status = _Status;
        vm.IsComplete = _IsComplete;
        vm.MaxConditionValue = _MaxConditionValue;
        vm.RewardNum = _RewardNum;
        vm.QuestIcon = _QuestIcon;
        vm.Name = _Name;
        vm.Description = _Description;
        vm.RewardIcon = _RewardIcon;
    }
    public override void Bind()
    {
        base.Bind();
        // Each block passes the typed property object, its matching hook and its OnlyWhenChanged
        // flag. The generic argument must match the property's value type, for example Int64 for
        // QuestIcon and RewardIcon, and Int32 for the two condition values.
        if(_BindRewardNum)
        {
            this.BindProperty<System.String>(QuestItem.RewardNumProperty,RewardNumChanged, _RewardNumOnlyWhenChanged);
        }
        if(_BindQuestIcon)
        {
            this.BindProperty<System.Int64>(QuestItem.QuestIconProperty,QuestIconChanged, _QuestIconOnlyWhenChanged);
        }
        if(_BindCurrentConditionValue)
        {
            this.BindProperty<System.Int32>(QuestItem.CurrentConditionValueProperty,CurrentConditionValueChanged, _CurrentConditionValueOnlyWhenChanged);
        }
        if(_BindRewardIcon)
        {
            this.BindProperty<System.Int64>(QuestItem.RewardIconProperty,RewardIconChanged, _RewardIconOnlyWhenChanged);
        }
        // A command binding rather than a property binding: ClaimRewardExecuted receives the
        // ClaimRewardCommand values sent through QuestItem.ClaimReward, including those from both
        // ExecuteClaimReward overloads.
        if(_BindClaimReward)
        {
            this.BindCommandExecuted<ClaimRewardCommand>(QuestItem.ClaimReward,ClaimRewardExecuted);
        }
        if(_BindName)
        {
            this.BindProperty<System.String>(QuestItem.NameProperty,NameChanged, _NameOnlyWhenChanged);
        }
        if(_BindDescription)
        {
            this.BindProperty<System.String>(QuestItem.DescriptionProperty,DescriptionChanged, _DescriptionOnlyWhenChanged);
        }
        if(_BindIsComplete)
        {
            this.BindProperty<System.Boolean>(QuestItem.IsCompleteProperty,IsCompleteChanged, _IsCompleteOnlyWhenChanged);
        }
        if(_BindStatus)
        {
            this.BindProperty<QuestStatus>(QuestItem.StatusProperty,StatusChanged, _StatusOnlyWhenChanged);
        }
        if(_BindMaxConditionValue)
        {
            this.BindProperty<System.Int32>(QuestItem.MaxConditionValueProperty,MaxConditionValueChanged, _MaxConditionValueOnlyWhenChanged);
        }
    }
    /// <summary>
    /// Empty hooks that the property bindings call with the new value; override them to update the
    /// display.
    /// </summary>
    public virtual void RewardNumChanged(System.String arg1)
    {
    }
    public virtual void QuestIconChanged(System.Int64 arg1)
    {
    }
    public virtual void CurrentConditionValueChanged(System.Int32 arg1)
    {
    }
    public virtual void RewardIconChanged(System.Int64 arg1)
    {
    }
    /// <summary>
    /// Hook for the ClaimReward binding. The command's Sender is the view model, and when the bool
    /// overload sent it, Argument holds the flag.
    /// </summary>
    public virtual void ClaimRewardExecuted(ClaimRewardCommand command)
    {
        
    }
    public virtual void NameChanged(System.String arg1)
    {
    }
    public virtual void DescriptionChanged(System.String arg1)
    {
    }
    public virtual void IsCompleteChanged(System.Boolean arg1)
    {
    }
    public virtual void StatusChanged(QuestStatus arg1)
    {
    }
    public virtual void MaxConditionValueChanged(System.Int32 arg1)
    {
    }
    /// <summary>
    /// Pushes a new command into the view model's signal instead of calling logic directly, so
    /// whatever handles the signal does the work.
    /// </summary>
    public virtual void ExecuteLoadQuestItem()
    {
        QuestItem.LoadQuestItem.OnNext(new LoadQuestItemCommand(){Sender = QuestItem });
    }
    public virtual void ExecuteClaimReward()
    {
        QuestItem.ClaimReward.OnNext(new ClaimRewardCommand(){Sender = QuestItem });
    }
    /// <summary>
    /// Same as the parameterless overload but also sets Argument. For example,
    /// ExecuteClaimReward(true) sends a command whose Argument is true.
    /// </summary>
    public virtual void ExecuteClaimReward(bool arg)
    {
        QuestItem.ClaimReward.OnNext(new ClaimRewardCommand(){Sender = QuestItem, Argument = arg});
    }
}
