/*
 * Kernel service whose Setup does nothing beyond calling its base class.
 */
using uFrame.Kernel;

public class GAScreenService : GAScreenServiceBase {
    
    
    public override void Setup()
    {
        base.Setup();
    }
}
