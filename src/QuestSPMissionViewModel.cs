/*
 * Adds screen state to the generated quest mission view model. It also defines QuestItemData,
 * which keeps a quest item's master data after its view model reference is dropped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.Kernel;

public class QuestSPMissionViewModel : QuestSPMissionViewModelBase
{
    public IDisposable NewDayDisposable;
    /// <summary>
    /// The selected tab starts as Daily.
    /// </summary>
    public QuestSPMissionType currentQuestTab = QuestSPMissionType.Daily;
    public MasterQuest MasterQuestData;
    public MasterReward RewardAll;
    public List<QuestItemData> QuestItemDatas = new List<QuestItemData>();

    public QuestSPMissionViewModel(string id) : base(id)
    {
    }
   
}
public class QuestItemData : ViewModelUframeData
{
    public MasterQuestItem QuestItemMasterData;
    public QuestItemData()
    {

    }

    public QuestItemViewModel ViewModel
    {
        get
        {
            return (QuestItemViewModel)ViewModelBase;
        }
        set
        {
            ViewModelBase = value;
        }
    }

    /// <summary>
    /// Copies the master data before clearing ViewModel; in the reverse order the read would go
    /// through a null view model.
    /// </summary>
    protected override void CacheDataFromViewModel()
    {
        QuestItemMasterData = ViewModel.QuestItemMasterData;
        ViewModel = null;
    }
}
