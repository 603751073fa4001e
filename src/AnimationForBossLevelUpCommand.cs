using Core.MVVM;

/// <summary>
/// Command type with no fields; any data must come from context elsewhere.
/// </summary>
public class AnimationForBossLevelUpCommand : ICommand
{
}
