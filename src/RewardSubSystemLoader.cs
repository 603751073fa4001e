/*
 * Loads the reward subsystem by deferring entirely to the base loader.
 */
using uFrame.Kernel;

public class RewardSubSystemLoader : RewardSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
