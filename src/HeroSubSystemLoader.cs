/*
 * Loader subclass whose Load only defers to the base class's Load.
 */
using uFrame.IOC;
public class HeroSubSystemLoader : HeroSubSystemLoaderBase {
    
    public override void Load() {
        base.Load();
    }
}
