/*
 * Subsystem loader whose Load only defers to the generated base loader.
 */
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class CastleTowerSubSystemLoader : CastleTowerSubSystemLoaderBase {
    public override void Load() {
        base.Load();
    }
}
