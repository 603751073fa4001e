/*
 * Its float argument goes straight to Camera.FadeStartBattle in BattleCampaignView's handler.
 */
using Core.MVVM;

public class FadeInCameraBattleCommand : ICommand
{
  public float Argument {get;set;}
}
