/// <summary>
/// Tutorial battle result with no fields beyond those of BattleResultData.
/// </summary>
public class BattleTutorialResultData : BattleResultData
{

}
