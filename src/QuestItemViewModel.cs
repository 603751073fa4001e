/*
 * Quest item view model that also keeps a QuestItemData record. The record is stored in
 * ViewModelUframeData and read back through Data by a cast.
 */
using MainRemakeDASO;
using uFrame.MVVM.ViewModels;
using System;

/// <summary>
/// クエスト個別
/// </summary>
public class QuestItemViewModel : QuestItemViewModelBase, IViewModelUframeData
{
    public MasterQuestItem QuestItemMasterData;
    public Action CallBackRefeshData;

    public QuestItemViewModel(string id) : base(id)
    {
    }

    public QuestItemData Data
    {
        // The cast fails if something other than a QuestItemData was stored through
        // ViewModelUframeData.
        get { return (QuestItemData)ViewModelUframeData; }
        set { this.ViewModelUframeData = value; }
    }

    public ViewModelUframeData ViewModelUframeData { get; set; }
}
