/*
 * Plain data object holding a DifficultyType and a ForceCreate flag, with no base type.
 */
using UniRx;

public class FindOutRaidBossCommand {
    public DifficultyType Difficulty; 

    public bool ForceCreate; 
}
