using Eldarix.Core;


/// <summary>
/// Marker type with no members.
/// </summary>
public class FinishBuyPassBonusCommand
{

}
