/*
 * Adds two plain lists to the achievement view model: ClaimAllReward, which is null until
 * assigned, and QuestItemDatas, which starts empty for each instance.
 */
using MainRemakeDASO;
using uFrame.MVVM.ViewModels;
using System.Collections.Generic;

public class QuestAchievementViewModel : QuestAchievementViewModelBase
{
    public List<MasterReward> ClaimAllReward;
    public List<QuestItemData> QuestItemDatas = new List<QuestItemData>();

    public QuestAchievementViewModel(string id) : base(id)
    {
    }
}
