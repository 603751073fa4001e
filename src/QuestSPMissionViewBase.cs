/*
 * Drives a special-mission quest view bound to a QuestSPMissionViewModel. Two serialized fields
 * seed the view model's clear-all reward icon and count. Depending on the inspector toggles, Bind
 * wires two property handlers, four command-executed handlers and a child-view collection for
 * QuestItems. The handlers are empty virtual hooks for a subclass. The Execute methods go the
 * other way, sending eight kinds of command from the view into the view model. InitializeViewModel
 * and Bind each run their base version before their own steps.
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

public class QuestSPMissionViewBase : ViewBase 
{
        /// <summary>
        /// Seed values that InitializeViewModel copies into the view model. The icon is held as a
        /// long and the count as a string, matching the parameter types of
        /// ClearAllRewardIconChanged and ClearAllRewardNumChanged.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public long _ClearAllRewardIcon;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _ClearAllRewardNum;
        
        /// <summary>
        /// Command toggles like this one have no OnlyWhenChanged flag, because BindCommandExecuted
        /// takes none. Clearing a toggle only stops this view from hearing that command; the
        /// matching Execute method still sends it.
        /// </summary>
        [UFToggleGroup("OpenQuestAchivement")]
        [SerializeField]
        [HideInInspector]
        public bool _BindOpenQuestAchivement = true;
        [UFToggleGroup("QuestItems")]
        [SerializeField]
        [HideInInspector]
        public bool _BindQuestItems = true;
        /// <summary>
        /// The parent and ordering flag are handed unchanged to BindToViewCollection for
        /// QuestItems. The parent stays null unless one is assigned in the inspector.
        /// </summary>
        [UFGroup("QuestItems")]
        [FormerlySerializedAs("_QuestItemsparent")]
        [SerializeField]
        [HideInInspector]
        protected Transform _QuestItemsParent = null;
        [UFGroup("QuestItems")]
        [FormerlySerializedAs("_QuestItemsviewFirst")]
        [SerializeField]
        [HideInInspector]
        protected bool _QuestItemsViewFirst = false;
        [UFToggleGroup("OpenQuestSPMission")]
        [SerializeField]
        [HideInInspector]
        public bool _BindOpenQuestSPMission = true;
        [UFToggleGroup("RefeshDataCalback")]
        [SerializeField]
        [HideInInspector]
        public bool _BindRefeshDataCalback = true;
        [UFToggleGroup("ClearAllRewardIcon")]
        [SerializeField]
        [HideInInspector]
        public bool _BindClearAllRewardIcon = true;
        [UFGroup("ClearAllRewardIcon")]
        [FormerlySerializedAs("_ClearAllRewardIcononlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _ClearAllRewardIconOnlyWhenChanged = false;
        [UFToggleGroup("ClearAllRewardNum")]
        [SerializeField]
        [HideInInspector]
        public bool _BindClearAllRewardNum = true;
        [UFGroup("ClearAllRewardNum")]
        [FormerlySerializedAs("_ClearAllRewardNumonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        protected bool _ClearAllRewardNumOnlyWhenChanged = false;
        [UFToggleGroup("SetList")]
        [SerializeField]
        [HideInInspector]
        public bool _BindSetList = true;


        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(QuestSPMissionViewModel);
            }
        }
        
        /// <summary>
        /// Gives typed access through a direct cast. A view model of another type throws
        /// InvalidCastException. A null ViewModelObject yields null, which makes Bind throw on its
        /// first enabled binding.
        /// </summary>
        public QuestSPMissionViewModel QuestSPMission
        {
            get
            {
                return (QuestSPMissionViewModel)this.ViewModelObject;
            }
        }
        
        /// <summary>
        /// Copies the two serialized reward fields into the view model after the base
        /// initialization. The cast throws if the model is of another type.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = ((QuestSPMissionViewModel)(model));
            typedModel.ClearAllRewardIcon = this._ClearAllRewardIcon;
            typedModel.ClearAllRewardNum = this._ClearAllRewardNum;
        }
        
        public override void Bind()
        {
            // The base bindings are set up before the mission-specific ones.
            base.Bind();
            if (this._BindOpenQuestAchivement)
            {
                ViewBindings.BindCommandExecuted(this, QuestSPMission.OpenQuestAchivement, OpenQuestAchivementExecuted);
            }
            if (this._BindQuestItems)
            {
                // Keeps child views in step with the QuestItems collection. QuestItemsCreateView
                // builds a view for each item's view model, and QuestItemsAdded and
                // QuestItemsRemoved receive that view. The inspector's parent and view-first
                // settings are used as given.
                ViewBindings.BindToViewCollection(this, QuestSPMission.QuestItems, QuestItemsCreateView, QuestItemsAdded, QuestItemsRemoved,
                    this._QuestItemsParent,
                    this._QuestItemsViewFirst);
            }
            if (this._BindOpenQuestSPMission)
            {
                ViewBindings.BindCommandExecuted(this, QuestSPMission.OpenQuestSPMission, OpenQuestSPMissionExecuted);
            }
            if (this._BindRefeshDataCalback)
            {
                ViewBindings.BindCommandExecuted(this, QuestSPMission.RefeshDataCalback, RefeshDataCalbackExecuted);
            }
            if (this._BindClearAllRewardIcon)
            {
                ViewBindings.BindProperty(this, QuestSPMission.ClearAllRewardIconProperty, ClearAllRewardIconChanged, this._ClearAllRewardIconOnlyWhenChanged);
            }
            if (this._BindClearAllRewardNum)
            {
                ViewBindings.BindProperty(this, QuestSPMission.ClearAllRewardNumProperty, ClearAllRewardNumChanged, this._ClearAllRewardNumOnlyWhenChanged);
            }
            if (this._BindSetList)
            {
                ViewBindings.BindCommandExecuted(this, QuestSPMission.SetList, SetListExecuted);
            }
        }
        
        /// <summary>
        /// Provides empty hooks that the bindings in Bind call. A subclass overrides the ones it
        /// needs. An override never runs while its _Bind toggle is off.
        /// </summary>
        public virtual void OpenQuestAchivementExecuted(OpenQuestAchivementCommand command)
        {
        }
        
        /// <summary>
        /// Delegates to InstantiateView for the item's view model. Override this to build or
        /// configure item views differently before they are added.
        /// </summary>
        public virtual ViewBase QuestItemsCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void QuestItemsAdded(ViewBase view)
        {
        }
        
        public virtual void QuestItemsRemoved(ViewBase view)
        {
        }
        
        public virtual void OpenQuestSPMissionExecuted(OpenQuestSPMissionCommand command)
        {
        }
        
        public virtual void RefeshDataCalbackExecuted(RefeshDataCalbackCommand command)
        {
        }
        
        public virtual void ClearAllRewardIconChanged(long arg1)
        {
        }
        
        public virtual void ClearAllRewardNumChanged(string arg1)
        {
        }
        
        public virtual void SetListExecuted(SetListCommand command)
        {
        }
        
        /// <summary>
        /// Each Execute method creates a new command with the view model as Sender and pushes it
        /// with OnNext. Five of these commands have no executed-handler binding in Bind:
        /// LoadQuestEvent, LoadClearAllReward, LoadQuestMonthly, LoadQuestDaily and
        /// LoadQuestWeekly. This view therefore gets no callback when those run.
        /// </summary>
        public virtual void ExecuteLoadQuestEvent()
        {
            QuestSPMission.LoadQuestEvent.OnNext(new LoadQuestEventCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        public virtual void ExecuteOpenQuestAchivement()
        {
            QuestSPMission.OpenQuestAchivement.OnNext(new OpenQuestAchivementCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        public virtual void ExecuteLoadClearAllReward()
        {
            QuestSPMission.LoadClearAllReward.OnNext(new LoadClearAllRewardCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        public virtual void ExecuteSetList()
        {
            QuestSPMission.SetList.OnNext(new SetListCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        public virtual void ExecuteOpenQuestSPMission()
        {
            QuestSPMission.OpenQuestSPMission.OnNext(new OpenQuestSPMissionCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        public virtual void ExecuteLoadQuestMonthly()
        {
            QuestSPMission.LoadQuestMonthly.OnNext(new LoadQuestMonthlyCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        /// <summary>
        /// Bind also subscribes RefeshDataCalbackExecuted to this same command stream when its
        /// toggle is on. Calling this method therefore reaches the view model's handling and this
        /// view's hook as well.
        /// </summary>
        public virtual void ExecuteRefeshDataCalback()
        {
            QuestSPMission.RefeshDataCalback.OnNext(new RefeshDataCalbackCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        public virtual void ExecuteLoadQuestDaily()
        {
            QuestSPMission.LoadQuestDaily.OnNext(new LoadQuestDailyCommand() {
                    Sender = QuestSPMission,
            });
        }
        
        public virtual void ExecuteLoadQuestWeekly()
        {
            QuestSPMission.LoadQuestWeekly.OnNext(new LoadQuestWeeklyCommand() {
                    Sender = QuestSPMission,
            });
        }
}
