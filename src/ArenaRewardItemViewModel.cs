/// <summary>
/// Builds the reward text from two localized format strings. The ruby line appears only when Ruby
/// is nonzero and the topaz line only when Topaz is nonzero, joined by a newline when both appear.
/// If both are zero, the result is an empty string, and negative values are still shown.
/// </summary>
public class ArenaRewardItemViewModel : ArenaRewardItemViewModelBase
{
    public ArenaRewardItemViewModel(string id) : 
            base(id)
    {
    }
    
    public override string ComputeReward()
    {
        string result = string.Empty;
        string rewardRuby = Localize.Get("Arena_Grade_Item_Reward_Ruby");
        string rewardTopaz = Localize.Get("Arena_Grade_Item_Reward_Topaz");
        result += Ruby == 0 ? string.Empty : string.Format(rewardRuby, Ruby);
        result += Topaz == 0 ? string.Empty : string.Format((string.IsNullOrEmpty(result) ? string.Empty : "\n") + rewardTopaz, Topaz);
        return result;
    }
}
