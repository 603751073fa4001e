/*
 * Wires this subsystem's controllers into the dependency container. Each controller property
 * returns an injected instance, or, when none was set, creates one from the container on first
 * read and caches it. LoadAsync is a coroutine that reads those properties and registers the ten
 * controllers, two per step with a yield between steps, so registration is spread over several
 * steps. Load does nothing in either class. Several of the empty command classes at the end are
 * the payload types sent by the view-model signals in these files.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.MVVM.ViewModels;



/// <summary>
/// This is the generated loader class that can be used to create an instance of the MiscSubSystem.
/// </summary>
public partial class MiscSubSystemLoaderBase : SystemLoader {
    /// <summary>
    /// Backing fields start null. Each stays null until the container injects through the setter or
    /// the getter creates an instance.
    /// </summary>
    private MaterialTypeTabController _MaterialTypeTabController;
    
    private MiscController _MiscController;
    
    private GameItemController _GameItemController;
    
    private MaterialInRankController _MaterialInRankController;
    
    private MaterialRankupController _MaterialRankupController;
    
    private MaterialListController _MaterialListController;
    
    private ConfirmMaterialRankupController _ConfirmMaterialRankupController;
    
    private MaterialController _MaterialController;
    
    private GameItemListController _GameItemListController;
    
    private ResultMaterialRankupController _ResultMaterialRankupController;
    
    /// <summary>
    /// Marked [Inject], so the container may assign this through the setter. If it does, the getter
    /// returns that instance and never creates one.
    /// </summary>
    [Inject]
    public virtual MaterialTypeTabController MaterialTypeTabController {
        get {
            // On the first read with nothing injected, this asks Container for a new
            // MaterialTypeTabController and caches it, so later reads return the same object. The
            // as cast yields null if the container returns some other type, and the next read then
            // tries again.
            if ((_MaterialTypeTabController == null)) {
                _MaterialTypeTabController = (Container.CreateInstance(typeof(MaterialTypeTabController)) as MaterialTypeTabController);
            }
            return _MaterialTypeTabController;
        }
        set {
            _MaterialTypeTabController = value;
        }
    }
    
    [Inject]
    public virtual MiscController MiscController {
        get {
            // This uses the same lazy pattern as above; every controller property in this class
            // follows it.
            if ((_MiscController == null)) {
                _MiscController = (Container.CreateInstance(typeof(MiscController)) as MiscController);
            }
            return _MiscController;
        }
        set {
            _MiscController = value;
        }
    }

    [Inject]
    public virtual GameItemController GameItemController {
        get {
            if ((_GameItemController == null)) {
                _GameItemController = (Container.CreateInstance(typeof(GameItemController)) as GameItemController);
            }
            return _GameItemController;
        }
        set {
            _GameItemController = value;
        }
    }
    
    [Inject]
    public virtual MaterialInRankController MaterialInRankController {
        get {
            if ((_MaterialInRankController == null)) {
                _MaterialInRankController = (Container.CreateInstance(typeof(MaterialInRankController)) as MaterialInRankController);
            }
            return _MaterialInRankController;
        }
        set {
            _MaterialInRankController = value;
        }
    }
    
    [Inject]
    public virtual MaterialRankupController MaterialRankupController {
        get {
            if ((_MaterialRankupController == null)) {
                _MaterialRankupController = (Container.CreateInstance(typeof(MaterialRankupController)) as MaterialRankupController);
            }
            return _MaterialRankupController;
        }
        set {
            _MaterialRankupController = value;
        }
    }
    
    [Inject]
    public virtual MaterialListController MaterialListController {
        get {
            if ((_MaterialListController == null)) {
                _MaterialListController = (Container.CreateInstance(typeof(MaterialListController)) as MaterialListController);
            }
            return _MaterialListController;
        }
        set {
            _MaterialListController = value;
        }
    }
    
    [Inject]
    public virtual ConfirmMaterialRankupController ConfirmMaterialRankupController {
        get {
            if ((_ConfirmMaterialRankupController == null)) {
                _ConfirmMaterialRankupController = (Container.CreateInstance(typeof(ConfirmMaterialRankupController)) as ConfirmMaterialRankupController);
            }
            return _ConfirmMaterialRankupController;
        }
        set {
            _ConfirmMaterialRankupController = value;
        }
    }
    
    [Inject]
    public virtual MaterialController MaterialController {
        get {
            if ((_MaterialController == null)) {
                _MaterialController = (Container.CreateInstance(typeof(MaterialController)) as MaterialController);
            }
            return _MaterialController;
        }
        set {
            _MaterialController = value;
        }
    }
    
    [Inject]
    public virtual GameItemListController GameItemListController {
        get {
            if ((_GameItemListController == null)) {
                _GameItemListController = (Container.CreateInstance(typeof(GameItemListController)) as GameItemListController);
            }
            return _GameItemListController;
        }
        set {
            _GameItemListController = value;
        }
    }
    
    [Inject]
    public virtual ResultMaterialRankupController ResultMaterialRankupController {
        get {
            if ((_ResultMaterialRankupController == null)) {
                _ResultMaterialRankupController = (Container.CreateInstance(typeof(ResultMaterialRankupController)) as ResultMaterialRankupController);
            }
            return _ResultMaterialRankupController;
        }
        set {
            _ResultMaterialRankupController = value;
        }
    }

    /// <summary>
    /// Nothing is registered synchronously; all registration happens in LoadAsync.
    /// </summary>
    public override void Load() {
    }

    public override IEnumerator LoadAsync() {
        // Yields once before registering anything, so the first controller is registered only on
        // the coroutine's second step.
        yield return null;
        // Reading MaterialTypeTabController here triggers its lazy creation if nothing was
        // injected. The registered instance is therefore the same one the property returns
        // afterwards.
        this.Container.RegisterController<MaterialTypeTabController>(MaterialTypeTabController);
        this.Container.RegisterController<MiscController>(MiscController);
        // Each yield return null pauses the coroutine. When run as a Unity coroutine, each pause
        // waits one frame, so the ten registrations span six pauses.
        yield return null;
        this.Container.RegisterController<GameItemController>(GameItemController);
        this.Container.RegisterController<MaterialInRankController>(MaterialInRankController);
        yield return null;
        this.Container.RegisterController<MaterialRankupController>(MaterialRankupController);
        this.Container.RegisterController<MaterialListController>(MaterialListController);
        yield return null;
        // Order affects timing: a controller type resolved from the container before its pair's
        // step has run is not yet registered.
        this.Container.RegisterController<ConfirmMaterialRankupController>(ConfirmMaterialRankupController);
        this.Container.RegisterController<MaterialController>(MaterialController);
        yield return null;
        this.Container.RegisterController<GameItemListController>(GameItemListController);
        this.Container.RegisterController<ResultMaterialRankupController>(ResultMaterialRankupController);
        // The trailing yield adds one more step after the last registrations, so the coroutine
        // completes only after that final pause.
        yield return null;
    }
}

public partial class MiscSubSystemLoader  : MiscSubSystemLoaderBase{
    public override void Load() {
		// base.Load is empty, so this override adds nothing beyond calling it.
		base.Load();
    }
}

public partial class DecreaseNumberTargetCommand : ViewModelCommand
{
}

public partial class StartRankupMaterialCommand : ViewModelCommand
{
}

public partial class ReloadMaterialRankupCommand : ViewModelCommand
{
}

public partial class IncreaseNumberTargetCommand : ViewModelCommand
{
}

public partial class ResetRankupMaterialCommand : ViewModelCommand
{
}

public partial class ReloadMaterialListCommand : ViewModelCommand
{
}

public partial class LoadItemMenuCommand : ViewModelCommand
{
}

public partial class SelectThisMaterialCommand : ViewModelCommand
{
}

public partial class ReloadMaterialsInTypeCommand : ViewModelCommand
{
}
