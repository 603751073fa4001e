/// <summary>
/// This class is used to load all controllers of the subsystem and initialize it if necessary
/// </summary>
public class ReplaySubSystemLoaderBase : uFrame.Kernel.SystemLoader {
    
    /// <summary>
    /// Cached controller instances; each getter creates its instance from the container on first
    /// access if nothing was injected or assigned.
    /// </summary>
    private ReplayBattleItemController _ReplayBattleItemController;
    
    private ReplayBattleController _ReplayBattleController;
    
    private HeroReplayIconController _HeroReplayIconController;
    
    public ReplaySubSystemLoaderBase() {
    }
    
    /// <summary>
    /// Marked for injection; if this property is still null when read, the getter creates an
    /// instance through Container.CreateInstance and caches it.
    /// </summary>
    [uFrame.IOC.InjectAttribute()]
    public virtual ReplayBattleItemController ReplayBattleItemController {
        get {
            if ((_ReplayBattleItemController == null)) {
                _ReplayBattleItemController = (this.Container.CreateInstance(typeof(ReplayBattleItemController)) as ReplayBattleItemController);
            }
            return _ReplayBattleItemController;
        }
        set {
            _ReplayBattleItemController = value;
        }
    }
    
    /// <summary>
    /// Same lazy create-and-cache pattern as the row controller property.
    /// </summary>
    [uFrame.IOC.InjectAttribute()]
    public virtual ReplayBattleController ReplayBattleController {
        get {
            if ((_ReplayBattleController == null)) {
                _ReplayBattleController = (this.Container.CreateInstance(typeof(ReplayBattleController)) as ReplayBattleController);
            }
            return _ReplayBattleController;
        }
        set {
            _ReplayBattleController = value;
        }
    }
    
    /// <summary>
    /// Same lazy create-and-cache pattern as the row controller property.
    /// </summary>
    [uFrame.IOC.InjectAttribute()]
    public virtual HeroReplayIconController HeroReplayIconController {
        get {
            if ((_HeroReplayIconController == null)) {
                _HeroReplayIconController = (this.Container.CreateInstance(typeof(HeroReplayIconController)) as HeroReplayIconController);
            }
            return _HeroReplayIconController;
        }
        set {
            _HeroReplayIconController = value;
        }
    }
    
    /// <summary>
    /// Loads the subsystem synchronously
    /// </summary>
    public override void Load() {
    }
    
    /// <summary>
    /// Loads the subsystem with an asyncronous stream of execution.  Allows creation of views over time.
    /// </summary>
    public override System.Collections.IEnumerator LoadAsync() {
        // Returning null hands control back to whoever drives the enumerator before any controller
        // is registered.
        yield return null;
        // Reading the property creates the controller if needed, before it is registered with the
        // container.
        uFrame.MVVM.MVVMKernelExtensions.RegisterController<ReplayBattleItemController>(this.Container, this.ReplayBattleItemController);
        uFrame.MVVM.MVVMKernelExtensions.RegisterController<ReplayBattleController>(this.Container, this.ReplayBattleController);
        yield return null;
        // The icon controller is registered only after the second yield, so stopping the
        // enumerator early leaves it unregistered.
        uFrame.MVVM.MVVMKernelExtensions.RegisterController<HeroReplayIconController>(this.Container, this.HeroReplayIconController);
    }
}
