/*
 * Wires the guild controllers into the uFrame container. Each of the twelve controllers has a
 * backing field and an injectable property. The property's getter builds the controller from the
 * container on first read and reuses it afterwards, and its setter lets injection or a caller
 * replace it. LoadAsync registers all twelve, two per step, yielding between steps, while Load
 * does nothing. GuildSubSystemLoader derives from this base and only forwards Load.
 */
using uFrame.MVVM;

public class GuildSubSystemLoaderBase : uFrame.Kernel.SystemLoader
{
    
        /// <summary>
        /// Each backing field stays null until its property's setter runs or its getter creates an
        /// instance.
        /// </summary>
        private GuildRewardPopupController _GuildRewardPopupController;
    
        private GuildSearchRowController _GuildSearchRowController;
    
        private GuildLevelUpConfirmController _GuildLevelUpConfirmController;
    
        private GuildScreenController _GuildScreenController;
    
        private GuildMemberRowController _GuildMemberRowController;
    
        private GuildIconPopupController _GuildIconPopupController;
    
        private GuildRewardRowController _GuildRewardRowController;
    
        private GuildHistoryRowController _GuildHistoryRowController;
    
        private GuildDelegatePopupController _GuildDelegatePopupController;
    
        private GuildInfoPopupController _GuildInfoPopupController;
    
        private SelectIconItemController _SelectIconItemController;
    
        private GuildConfirmIconPopupController _GuildConfirmIconPopupController;

    /// <summary>
    /// The Inject attribute lets the container assign the property. If nothing has been assigned,
    /// the first read builds one with CreateInstance, and later reads return the same instance.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual GuildRewardPopupController GuildRewardPopupController {
        get {
            if (_GuildRewardPopupController == null)
            {
                _GuildRewardPopupController = (GuildRewardPopupController) this.Container.CreateInstance(typeof (GuildRewardPopupController));
            }
            return _GuildRewardPopupController;
        }
        set {
            // Assigning null makes the next read create a fresh controller.
            _GuildRewardPopupController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildSearchRowController GuildSearchRowController {
        get {
            if (_GuildSearchRowController == null)
            {
                _GuildSearchRowController = (GuildSearchRowController) this.Container.CreateInstance(typeof (GuildSearchRowController));
            }
            return _GuildSearchRowController;
        }
        set {
            _GuildSearchRowController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildLevelUpConfirmController GuildLevelUpConfirmController {
        get {
            if (_GuildLevelUpConfirmController == null)
            {
                _GuildLevelUpConfirmController = (GuildLevelUpConfirmController) this.Container.CreateInstance(typeof (GuildLevelUpConfirmController));
            }
            return _GuildLevelUpConfirmController;
        }
        set {
            _GuildLevelUpConfirmController = value;
        }
    }

    /// <summary>
    /// GuildScreenController follows the same lazy pattern; reading this property anywhere before
    /// LoadAsync also creates its instance early.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual GuildScreenController GuildScreenController {
        get {
            if (_GuildScreenController == null)
            {
                _GuildScreenController = (GuildScreenController) this.Container.CreateInstance(typeof (GuildScreenController));
            }
            return _GuildScreenController;
        }
        set {
            _GuildScreenController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildMemberRowController GuildMemberRowController {
        get {
            if (_GuildMemberRowController == null)
            {
                _GuildMemberRowController = (GuildMemberRowController) this.Container.CreateInstance(typeof (GuildMemberRowController));
            }
            return _GuildMemberRowController;
        }
        set {
            _GuildMemberRowController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildIconPopupController GuildIconPopupController {
        get {
            if (_GuildIconPopupController == null)
            {
                _GuildIconPopupController = (GuildIconPopupController) this.Container.CreateInstance(typeof (GuildIconPopupController));
            }
            return _GuildIconPopupController;
        }
        set {
            _GuildIconPopupController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildRewardRowController GuildRewardRowController {
        get {
            if (_GuildRewardRowController == null)
            {
                _GuildRewardRowController = (GuildRewardRowController) this.Container.CreateInstance(typeof (GuildRewardRowController));
            }
            return _GuildRewardRowController;
        }
        set {
            _GuildRewardRowController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildHistoryRowController GuildHistoryRowController {
        get {
            if (_GuildHistoryRowController == null)
            {
                _GuildHistoryRowController = (GuildHistoryRowController) this.Container.CreateInstance(typeof (GuildHistoryRowController));
            }
            return _GuildHistoryRowController;
        }
        set {
            _GuildHistoryRowController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildDelegatePopupController GuildDelegatePopupController {
        get {
            if (_GuildDelegatePopupController == null)
            {
                _GuildDelegatePopupController = (GuildDelegatePopupController) this.Container.CreateInstance(typeof (GuildDelegatePopupController));
            }
            return _GuildDelegatePopupController;
        }
        set {
            _GuildDelegatePopupController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GuildInfoPopupController GuildInfoPopupController {
        get {
            if (_GuildInfoPopupController == null)
            {
                _GuildInfoPopupController = (GuildInfoPopupController) this.Container.CreateInstance(typeof (GuildInfoPopupController));
            }
            return _GuildInfoPopupController;
        }
        set {
            _GuildInfoPopupController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual SelectIconItemController SelectIconItemController {
        get {
            if (_SelectIconItemController == null)
            {
                _SelectIconItemController = (SelectIconItemController) this.Container.CreateInstance(typeof (SelectIconItemController));
            }
            return _SelectIconItemController;
        }
        set {
            _SelectIconItemController = value;
        }
    }

    /// <summary>
    /// Last of the twelve lazily created controllers, registered in the final pair of LoadAsync.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual GuildConfirmIconPopupController GuildConfirmIconPopupController {
        get {
            if (_GuildConfirmIconPopupController == null)
            {
                _GuildConfirmIconPopupController = (GuildConfirmIconPopupController) this.Container.CreateInstance(typeof (GuildConfirmIconPopupController));
            }
            return _GuildConfirmIconPopupController;
        }
        set {
            _GuildConfirmIconPopupController = value;
        }
    }

    /// <summary>
    /// Registration happens entirely in LoadAsync, so this override has nothing to do.
    /// </summary>
    public override void Load()
    {
        
    }

    public override System.Collections.IEnumerator LoadAsync()
    {
        
        // Each yield return null hands control back to whatever iterates LoadAsync before the next
        // pair is registered.
        yield return null;
        // Reading the property here creates the controller if injection has not already supplied
        // one, so the registered instance is the same one the property returns later.
        Container.RegisterController<GuildRewardPopupController>(this.GuildRewardPopupController);
        Container.RegisterController<GuildSearchRowController>(this.GuildSearchRowController);
        
        yield return null;
        Container.RegisterController<GuildLevelUpConfirmController>(this.GuildLevelUpConfirmController);
        Container.RegisterController<GuildScreenController>(this.GuildScreenController);
        
        yield return null;
        Container.RegisterController<GuildMemberRowController>(this.GuildMemberRowController);
        Container.RegisterController<GuildIconPopupController>(this.GuildIconPopupController);
        
        yield return null;
        Container.RegisterController<GuildRewardRowController>(this.GuildRewardRowController);
        Container.RegisterController<GuildHistoryRowController>(this.GuildHistoryRowController);
        
        yield return null;
        Container.RegisterController<GuildDelegatePopupController>(this.GuildDelegatePopupController);
        Container.RegisterController<GuildInfoPopupController>(this.GuildInfoPopupController);
        
        yield return null;
        Container.RegisterController<SelectIconItemController>(this.SelectIconItemController);
        Container.RegisterController<GuildConfirmIconPopupController>(this.GuildConfirmIconPopupController);
        
        // The trailing yield ends the sequence one step after the final registrations.
        yield return null;
    }
     
}

/// <summary>
/// Concrete loader; overriding Load gives a place to add work while keeping the base behaviour.
/// </summary>
public class GuildSubSystemLoader : GuildSubSystemLoaderBase
{

    public override void Load()
    {
        // The base Load is empty, so this call currently adds nothing.
        base.Load();
    }
}
