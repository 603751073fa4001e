/*
 * Adds public fields to the base view model: a hero count, two arena player records and two
 * heroes, none of them set here.
 */
using uFrame.MVVM.ViewModels;


public class ArenaStartBattleViewModel : ArenaStartBattleViewModelBase
{
    public int NumberHeroAdded;
    public UserPlayerArena PlayerArena1;
    public UserPlayerArena PlayerArena2;
    public UserHero UserHeroLeft;
    public UserHero UserHeroRight;

    public ArenaStartBattleViewModel(string id) : 
            base(id)
    {
    }
}
