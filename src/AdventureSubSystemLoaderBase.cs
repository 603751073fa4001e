/*
 * Supplies the adventure subsystem's five controllers and registers them with the uFrame
 * container. Each controller property can be injected. If nothing was set, its getter creates a
 * controller from the container on first read and caches it. LoadAsync reads each property,
 * creating any missing controller, and registers it, yielding null between groups.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;

public class AdventureSubSystemLoaderBase : SystemLoader
{
    
    public AdventureSubSystemLoaderBase() {
    }

    
	private MissionShowUpController _MissionShowUpController;
    
    /// <summary>
    /// The container can assign this property. A null assignment makes the next read create a new
    /// controller.
    /// </summary>
    [Inject]
    
	public virtual  MissionShowUpController MissionShowUpController {
        get {
            // Created only on the first read, so later reads return the same controller.
            if ((_MissionShowUpController == null)) {
                _MissionShowUpController = Container.CreateInstance(typeof(MissionShowUpController)) as MissionShowUpController;
            }
            return _MissionShowUpController;
        }
        set {
            _MissionShowUpController = value;
        }
    }
    
	private AdventureMapMissionController _AdventureMapMissionController;
    
    [Inject]
    
	public virtual  AdventureMapMissionController AdventureMapMissionController {
        get {
            if ((_AdventureMapMissionController == null)) {
                _AdventureMapMissionController = Container.CreateInstance(typeof(AdventureMapMissionController)) as AdventureMapMissionController;
            }
            return _AdventureMapMissionController;
        }
        set {
            _AdventureMapMissionController = value;
        }
    }
    
	private AdventureMapController _AdventureMapController;
    
    [Inject]
    
	public virtual  AdventureMapController AdventureMapController {
        get {
            if ((_AdventureMapController == null)) {
                _AdventureMapController = Container.CreateInstance(typeof(AdventureMapController)) as AdventureMapController;
            }
            return _AdventureMapController;
        }
        set {
            _AdventureMapController = value;
        }
    }
    
	private AdventureMenuController _AdventureMenuController;
    
    [Inject]
    
	public virtual  AdventureMenuController AdventureMenuController {
        get {
            if ((_AdventureMenuController == null)) {
                _AdventureMenuController = Container.CreateInstance(typeof(AdventureMenuController)) as AdventureMenuController;
            }
            return _AdventureMenuController;
        }
        set {
            _AdventureMenuController = value;
        }
    }
    
	private MissionHeroSlotSpineController _MissionHeroSlotSpineController;
    
    [Inject]
    
	public virtual  MissionHeroSlotSpineController MissionHeroSlotSpineController {
        get {
            if ((_MissionHeroSlotSpineController == null)) {
                _MissionHeroSlotSpineController = Container.CreateInstance(typeof(MissionHeroSlotSpineController)) as MissionHeroSlotSpineController;
            }
            return _MissionHeroSlotSpineController;
        }
        set {
            _MissionHeroSlotSpineController = value;
        }
    }

    /// <summary>
    /// Does nothing; registration happens in LoadAsync.
    /// </summary>
    public override void Load () {
    }

    public override IEnumerator LoadAsync () {
        // Under a Unity coroutine each yield return null waits one frame, so registration starts
        // one frame in and is split over two frames.
        yield return null;
        // The mission popup and mission marker controllers are registered before the map
        // controller.
        Container.RegisterController<MissionShowUpController>(MissionShowUpController);
        Container.RegisterController<AdventureMapMissionController>(AdventureMapMissionController);
        yield return null;
        Container.RegisterController<AdventureMapController>(AdventureMapController);
        Container.RegisterController<MissionHeroSlotSpineController>(MissionHeroSlotSpineController);
        Container.RegisterController<AdventureMenuController>(AdventureMenuController);
        yield return null;
    }
}
