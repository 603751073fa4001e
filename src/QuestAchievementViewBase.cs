/*
 * Binds a view to a QuestAchievementViewModel. Bind subscribes to the SetList command and mirrors
 * the QuestItems collection as child views, and each of these bindings is switched by an inspector
 * toggle. The Execute methods push new commands into the view model's signals, with the view model
 * set as Sender. All hooks are empty, so subclasses decide what the view does.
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
public class QuestAchievementViewBase : ViewBase
{
    /// <summary>
    /// Parent transform and ordering flag passed to BindToViewCollection for the child quest item
    /// views. They are hidden in the inspector but still serialized, and FormerlySerializedAs keeps
    /// values saved under the older lowercase names.
    /// </summary>
    [UFGroup("QuestItems")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_QuestItemsparent")]
    protected Transform _QuestItemsParent;
    [UFGroup("QuestItems")]
    [UnityEngine.SerializeField]
    [UnityEngine.HideInInspector]
    [UnityEngine.Serialization.FormerlySerializedAs("_QuestItemsviewFirst")]
    protected System.Boolean _QuestItemsViewFirst;
    [UFToggleGroup("SetList")]
    [UnityEngine.HideInInspector]
    public bool _BindSetList = true;
    [UFToggleGroup("QuestItems")]
    [UnityEngine.HideInInspector]
    public bool _BindQuestItems = true;
    public override string DefaultIdentifier
    {
        get { return base.DefaultIdentifier;}
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof (QuestAchievementViewModel);
        }
    }
    /// <summary>
    /// Casts ViewModelObject on every read, so it throws if a different view model type is attached
    /// and yields null before one is set.
    /// </summary>
    public QuestAchievementViewModel QuestAchievement
    {
        get
        {
            return (QuestAchievementViewModel)ViewModelObject;
        }
    }
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
        // Both bindings read QuestAchievement, so Bind needs the view model already attached.
        // Setting a toggle false skips that subscription, and the binding then never invokes its
        // hook.
        if(_BindSetList)
        {
            this.BindCommandExecuted<SetListCommand>(QuestAchievement.SetList,SetListExecuted);
        }
        if(_BindQuestItems)
        {
        this.BindToViewCollection<QuestItemViewModel>(QuestAchievement.QuestItems,QuestItemsCreateView,QuestItemsAdded,QuestItemsRemoved, _QuestItemsParent, _QuestItemsViewFirst);
        }
    }
    public virtual void SetListExecuted(SetListCommand command)
    {
        
    }
    /// <summary>
    /// Called by the collection binding for each item view model the collection adds; override it
    /// to build a different view.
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
    public virtual void ExecuteClaimAll()
    {
        QuestAchievement.ClaimAll.OnNext(new ClaimAllCommand(){Sender = QuestAchievement });
    }
    public virtual void ExecuteLoadQuestSocial()
    {
        QuestAchievement.LoadQuestSocial.OnNext(new LoadQuestSocialCommand(){Sender = QuestAchievement });
    }
    public virtual void ExecuteLoadQuestTraining()
    {
        QuestAchievement.LoadQuestTraining.OnNext(new LoadQuestTrainingCommand(){Sender = QuestAchievement });
    }
    public virtual void ExecuteSetList()
    {
        QuestAchievement.SetList.OnNext(new SetListCommand(){Sender = QuestAchievement });
    }
    public virtual void ExecuteLoadQuestAdventure()
    {
        QuestAchievement.LoadQuestAdventure.OnNext(new LoadQuestAdventureCommand(){Sender = QuestAchievement });
    }
    public virtual void ExecuteLoadQuestEquip()
    {
        QuestAchievement.LoadQuestEquip.OnNext(new LoadQuestEquipCommand(){Sender = QuestAchievement });
    }
}
