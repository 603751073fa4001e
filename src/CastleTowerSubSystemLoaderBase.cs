/*
 * Registers the four castle tower controllers with the dependency container. Each controller
 * property is marked for injection and, if nothing was injected, creates its controller through
 * Container.CreateInstance on first read and caches it. LoadAsync reads those properties to
 * register each controller, yielding before, between and after the two pairs so the work spreads
 * over several coroutine steps. Load itself does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class CastleTowerSubSystemLoaderBase : SystemLoader {
    private CastleTowerDetailController _CastleTowerDetailController;
    private TowerFloorController _TowerFloorController;
    private CastleTowerController _CastleTowerController;
    private CastleTowerListController _CastleTowerListController;
    
    /// <summary>
    /// An injected value wins; the getter only creates an instance while the field is still null,
    /// and later reads return the same object.
    /// </summary>
    [Inject]
    public virtual CastleTowerDetailController CastleTowerDetailController {
        get {
            if (_CastleTowerDetailController == null) {
                // The as cast yields null if CreateInstance returns another type, in which case
                // the next read tries to create again.
                _CastleTowerDetailController = Container.CreateInstance(typeof (CastleTowerDetailController)) as CastleTowerDetailController;
            }
            return _CastleTowerDetailController;
        }
        set {	
            _CastleTowerDetailController = value;
        }
    }

    [Inject]
    public virtual TowerFloorController TowerFloorController {
        get {
            if (_TowerFloorController == null) {
                _TowerFloorController = Container.CreateInstance(typeof (TowerFloorController)) as TowerFloorController;
            }
            return _TowerFloorController;
        }
        set {	
            _TowerFloorController = value;
        }
    }

    [Inject]
    public virtual CastleTowerController CastleTowerController {
        get {
            if (_CastleTowerController == null) {
                _CastleTowerController = Container.CreateInstance(typeof (CastleTowerController)) as CastleTowerController;
            }
            return _CastleTowerController;
        }
        set {	
            _CastleTowerController = value;
        }
    }

    [Inject]
    public virtual CastleTowerListController CastleTowerListController {
        get {
            if (_CastleTowerListController == null) {
                _CastleTowerListController = Container.CreateInstance(typeof (CastleTowerListController)) as CastleTowerListController;
            }
            return _CastleTowerListController;
        }
        set {	
            _CastleTowerListController = value;
        }
    }
    
    public override void Load() {
    }
    
    /// <summary>
    /// Registers the detail and floor controllers first, then the tower and list controllers.
    /// </summary>
    public override System.Collections.IEnumerator LoadAsync() {
        yield return null;
        #pragma warning disable
        Container.RegisterController<CastleTowerDetailController>(CastleTowerDetailController);
        Container.RegisterController<TowerFloorController>(TowerFloorController);
        #pragma warning restore
        yield return null;
        #pragma warning disable
        Container.RegisterController<CastleTowerController>(CastleTowerController);
        Container.RegisterController<CastleTowerListController>(CastleTowerListController);
        #pragma warning restore
        yield return null;
    }
}
