using MainRemakeDASO;
using uFrame.MVVM.ViewModels;

/// <summary>
/// クエスト初心者用
/// </summary>
public class QuestNewbieViewModel : QuestNewbieViewModelBase
{
    /// <summary>
    /// マスターデータ
    /// </summary>
    public MasterQuestItem MasterQuestData;

    /// <summary>
    /// マスターデータ
    /// </summary>
    public MasterRewardPackage MasterRewardClearAll;


    /// <summary>
    /// These are plain fields rather than wrappers, so changing them does not notify bound views.
    /// </summary>
    public long ThumbnailId;

    public long RewardIconId;

    public QuestNewbieViewModel(string id) : base(id)
    {
    }
}
