/*
 * Raid system service base whose setup only runs the inherited setup.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;

public class RaidServiceBase : uFrame.Kernel.SystemServiceMonoBehavior {
    
    public RaidServiceBase() {
    }
    
    public override void Setup() {
        base.Setup();
    }
}
