/*
 * Mirrors eight quest fields (names, description, reward text, condition counters and status)
 * between Unity-serialized inspector fields and a QuestNewbieViewModel. When a view model is
 * initialized, the serialized values are copied into it. When Bind runs, each property whose
 * toggle is on is subscribed to its matching virtual Changed handler; all of these handlers are
 * empty here, so a subclass overrides the ones it needs. ExecuteLoadQuestData sends a command the
 * other way, from the view into the view model. InitializeViewModel and Bind each call their base
 * version before doing their own work.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class QuestNewbieViewBase : ViewBase 
{
        /// <summary>
        /// Seed values that InitializeViewModel copies into the view model. They are hidden from
        /// Unity's default inspector and grouped by the UFGroup attribute.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _CurrentConditionValue;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _QuestDescription;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _RewardAllName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _MaxConditionValue;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _QuestName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public QuestStatus _Status;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _RewardName;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _RewardNum;
        
        /// <summary>
        /// Each property has a pair of settings. The public _BindX toggle decides whether Bind
        /// subscribes to that property at all, and it defaults to on. The protected
        /// XOnlyWhenChanged flag is forwarded unchanged as the last argument of
        /// ViewBindings.BindProperty. FormerlySerializedAs keeps scene and prefab data that was
        /// saved under the older lowercase "onlyWhenChanged" field names.
        /// </summary>
        [UFToggleGroup("CurrentConditionValue")]
        [SerializeField]
        [HideInInspector]
        public bool _BindCurrentConditionValue = true;
        [UFGroup("CurrentConditionValue")]
        [FormerlySerializedAs("_CurrentConditionValueonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _CurrentConditionValueOnlyWhenChanged = false;
        [UFToggleGroup("RewardNum")]
        [SerializeField]
        [HideInInspector]
        public bool _BindRewardNum = true;
        [UFGroup("RewardNum")]
        [FormerlySerializedAs("_RewardNumonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _RewardNumOnlyWhenChanged = false;
        [UFToggleGroup("QuestDescription")]
        [SerializeField]
        [HideInInspector]
        public bool _BindQuestDescription = true;
        [UFGroup("QuestDescription")]
        [FormerlySerializedAs("_QuestDescriptiononlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _QuestDescriptionOnlyWhenChanged = false;
        [UFToggleGroup("Status")]
        [SerializeField]
        [HideInInspector]
        public bool _BindStatus = true;
        [UFGroup("Status")]
        [FormerlySerializedAs("_StatusonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _StatusOnlyWhenChanged = false;
        [UFToggleGroup("RewardName")]
        [SerializeField]
        [HideInInspector]
        public bool _BindRewardName = true;
        [UFGroup("RewardName")]
        [FormerlySerializedAs("_RewardNameonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _RewardNameOnlyWhenChanged = false;
        [UFToggleGroup("RewardAllName")]
        [SerializeField]
        [HideInInspector]
        public bool _BindRewardAllName = true;
        [UFGroup("RewardAllName")]
        [FormerlySerializedAs("_RewardAllNameonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _RewardAllNameOnlyWhenChanged = false;
        [UFToggleGroup("QuestName")]
        [SerializeField]
        [HideInInspector]
        public bool _BindQuestName = true;
        [UFGroup("QuestName")]
        [FormerlySerializedAs("_QuestNameonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _QuestNameOnlyWhenChanged = false;
        [UFToggleGroup("MaxConditionValue")]
        [SerializeField]
        [HideInInspector]
        public bool _BindMaxConditionValue = true;
        [UFGroup("MaxConditionValue")]
        [FormerlySerializedAs("_MaxConditionValueonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _MaxConditionValueOnlyWhenChanged = false;


        /// <summary>
        /// Returns the base identifier unchanged; a subclass can override it again.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names the view model type this view works with. It must agree with the casts in
        /// QuestNewbie and InitializeViewModel.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(QuestNewbieViewModel);
            }
        }
        
        /// <summary>
        /// Gives typed access through a direct cast. A view model of another type throws
        /// InvalidCastException. A null ViewModelObject yields null, and Bind then throws as soon
        /// as it reads a property from it.
        /// </summary>
        public QuestNewbieViewModel QuestNewbie
        {
            get
            {
                return (QuestNewbieViewModel)this.ViewModelObject;
            }
        }
        
        /// <summary>
        /// Runs after the base initialization and writes every serialized field into the matching
        /// view model property. For example, an inspector value of 10 in _MaxConditionValue becomes
        /// MaxConditionValue = 10. The cast throws if the model is not a QuestNewbieViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = ((QuestNewbieViewModel)(model));
            typedModel.CurrentConditionValue = this._CurrentConditionValue;
            typedModel.QuestDescription = this._QuestDescription;
            typedModel.RewardAllName = this._RewardAllName;
            typedModel.MaxConditionValue = this._MaxConditionValue;
            typedModel.QuestName = this._QuestName;
            typedModel.Status = this._Status;
            typedModel.RewardName = this._RewardName;
            typedModel.RewardNum = this._RewardNum;
        }
        
        public override void Bind()
        {
            // The base bindings are set up first, and the quest-specific ones are added after
            // them.
            base.Bind();
            // A block is skipped when its toggle is cleared in the inspector, and its Changed
            // handler then stays unsubscribed. When the toggle is on, the matching OnlyWhenChanged
            // flag is passed along as-is.
            if (this._BindCurrentConditionValue)
            {
                ViewBindings.BindProperty(this, QuestNewbie.CurrentConditionValueProperty, CurrentConditionValueChanged, this._CurrentConditionValueOnlyWhenChanged);
            }
            if (this._BindRewardNum)
            {
                ViewBindings.BindProperty(this, QuestNewbie.RewardNumProperty, RewardNumChanged, this._RewardNumOnlyWhenChanged);
            }
            if (this._BindQuestDescription)
            {
                ViewBindings.BindProperty(this, QuestNewbie.QuestDescriptionProperty, QuestDescriptionChanged, this._QuestDescriptionOnlyWhenChanged);
            }
            if (this._BindStatus)
            {
                ViewBindings.BindProperty(this, QuestNewbie.StatusProperty, StatusChanged, this._StatusOnlyWhenChanged);
            }
            if (this._BindRewardName)
            {
                ViewBindings.BindProperty(this, QuestNewbie.RewardNameProperty, RewardNameChanged, this._RewardNameOnlyWhenChanged);
            }
            if (this._BindRewardAllName)
            {
                ViewBindings.BindProperty(this, QuestNewbie.RewardAllNameProperty, RewardAllNameChanged, this._RewardAllNameOnlyWhenChanged);
            }
            if (this._BindQuestName)
            {
                ViewBindings.BindProperty(this, QuestNewbie.QuestNameProperty, QuestNameChanged, this._QuestNameOnlyWhenChanged);
            }
            if (this._BindMaxConditionValue)
            {
                ViewBindings.BindProperty(this, QuestNewbie.MaxConditionValueProperty, MaxConditionValueChanged, this._MaxConditionValueOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Provides empty hooks, one per property, that receive the property's value through the
        /// bindings in Bind. A subclass overrides them to update its UI. An override never runs
        /// while its _Bind toggle is off, because nothing subscribes it.
        /// </summary>
        public virtual void CurrentConditionValueChanged(int arg1)
        {
        }
        
        public virtual void RewardNumChanged(string arg1)
        {
        }
        
        public virtual void QuestDescriptionChanged(string arg1)
        {
        }
        
        public virtual void StatusChanged(QuestStatus arg1)
        {
        }
        
        public virtual void RewardNameChanged(string arg1)
        {
        }
        
        public virtual void RewardAllNameChanged(string arg1)
        {
        }
        
        public virtual void QuestNameChanged(string arg1)
        {
        }
        
        public virtual void MaxConditionValueChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Pushes a new LoadQuestDataCommand into the view model's LoadQuestData stream, with the
        /// view model as Sender. Whatever handles that command decides what the load does. Reading
        /// QuestNewbie requires a view model to be attached already.
        /// </summary>
        public virtual void ExecuteLoadQuestData()
        {
            QuestNewbie.LoadQuestData.OnNext(new LoadQuestDataCommand() {
                    Sender = QuestNewbie,
            });
        }
}
