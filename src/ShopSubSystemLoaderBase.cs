/*
 * Supplies sixteen shop controllers and registers them with the dependency container during
 * asynchronous loading. Each controller property is marked [Inject]. If a value was set, for
 * example by injection, it is kept; otherwise the getter builds the controller once through
 * Container.CreateInstance and reuses it. Load does nothing. The LoadAsync coroutine reads each
 * property, which triggers creation if needed, and passes the result to RegisterController two at
 * a time, yielding null before the first pair, between pairs and after the last.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;

public class ShopSubSystemLoaderBase : SystemLoader {
    
    /// <summary>
    /// Backing fields for the sixteen controllers; each stays null until it is set or first read
    /// through its property.
    /// </summary>
    private GachaResultController _GachaResultController;
    
    private InputDialogController _InputDialogController;
    
    private PopupRequestMoneyController _PopupRequestMoneyController;
    
    private ShopBannerController _ShopBannerController;
    
    private InputElementController _InputElementController;
    
    private GuerrillaShopController _GuerrillaShopController;
    
    private ShopNavigatorController _ShopNavigatorController;
    
    private GachaController _GachaController;
    
    private PopupMoneyUseController _PopupMoneyUseController;
    
    private MoneyInUseController _MoneyInUseController;
    
    private ShopMenuController _ShopMenuController;
    
    private PopupCommonController _PopupCommonController;
    
    private GachaPackController _GachaPackController;
    
    private ExpandEquipBoxController _ExpandEquipBoxController;
    
    private ExpandHeroBoxController _ExpandHeroBoxController;
    
    private GachaBannerController _GachaBannerController;
    
    public ShopSubSystemLoaderBase()
    {
    }
    
    /// <summary>
    /// This getter is the pattern all sixteen properties follow. It creates the controller on the
    /// first read if nothing was set. The as-cast leaves the field null if the created object is
    /// not a GachaResultController, and the next read then tries again.
    /// </summary>
    [Inject()]
    public virtual GachaResultController GachaResultController
    {
        get
        {
            if ((this._GachaResultController == null))
            {
                this._GachaResultController = (this.Container.CreateInstance(typeof(GachaResultController)) as GachaResultController);
            }
            return this._GachaResultController;
        }
        // Setting null makes the next read create a fresh instance through the container.
        set
        {
            this._GachaResultController = value;
        }
    }
    
    [Inject()]
    public virtual InputDialogController InputDialogController
    {
        get
        {
            if ((this._InputDialogController == null))
            {
                this._InputDialogController = (this.Container.CreateInstance(typeof(InputDialogController)) as InputDialogController);
            }
            return this._InputDialogController;
        }
        set
        {
            this._InputDialogController = value;
        }
    }
    
    [Inject()]
    public virtual PopupRequestMoneyController PopupRequestMoneyController
    {
        get
        {
            if ((this._PopupRequestMoneyController == null))
            {
                this._PopupRequestMoneyController = (this.Container.CreateInstance(typeof(PopupRequestMoneyController)) as PopupRequestMoneyController);
            }
            return this._PopupRequestMoneyController;
        }
        set
        {
            this._PopupRequestMoneyController = value;
        }
    }
    
    [Inject()]
    public virtual ShopBannerController ShopBannerController
    {
        get
        {
            if ((this._ShopBannerController == null))
            {
                this._ShopBannerController = (this.Container.CreateInstance(typeof(ShopBannerController)) as ShopBannerController);
            }
            return this._ShopBannerController;
        }
        set
        {
            this._ShopBannerController = value;
        }
    }
    
    /// <summary>
    /// Creates the InputElementController defined in this program, whose overrides only call the
    /// base.
    /// </summary>
    [Inject()]
    public virtual InputElementController InputElementController
    {
        get
        {
            if ((this._InputElementController == null))
            {
                this._InputElementController = (this.Container.CreateInstance(typeof(InputElementController)) as InputElementController);
            }
            return this._InputElementController;
        }
        set
        {
            this._InputElementController = value;
        }
    }
    
    [Inject()]
    public virtual GuerrillaShopController GuerrillaShopController
    {
        get
        {
            if ((this._GuerrillaShopController == null))
            {
                this._GuerrillaShopController = (this.Container.CreateInstance(typeof(GuerrillaShopController)) as GuerrillaShopController);
            }
            return this._GuerrillaShopController;
        }
        set
        {
            this._GuerrillaShopController = value;
        }
    }
    
    /// <summary>
    /// Creates the ShopNavigatorController that handles the go-to-shop popup answers and opens the
    /// shop menu screen.
    /// </summary>
    [Inject()]
    public virtual ShopNavigatorController ShopNavigatorController
    {
        get
        {
            if ((this._ShopNavigatorController == null))
            {
                this._ShopNavigatorController = (this.Container.CreateInstance(typeof(ShopNavigatorController)) as ShopNavigatorController);
            }
            return this._ShopNavigatorController;
        }
        set
        {
            this._ShopNavigatorController = value;
        }
    }
    
    [Inject()]
    public virtual GachaController GachaController
    {
        get
        {
            if ((this._GachaController == null))
            {
                this._GachaController = (this.Container.CreateInstance(typeof(GachaController)) as GachaController);
            }
            return this._GachaController;
        }
        set
        {
            this._GachaController = value;
        }
    }
    
    [Inject()]
    public virtual PopupMoneyUseController PopupMoneyUseController
    {
        get
        {
            if ((this._PopupMoneyUseController == null))
            {
                this._PopupMoneyUseController = (this.Container.CreateInstance(typeof(PopupMoneyUseController)) as PopupMoneyUseController);
            }
            return this._PopupMoneyUseController;
        }
        set
        {
            this._PopupMoneyUseController = value;
        }
    }
    
    /// <summary>
    /// Creates the MoneyInUseController, whose SelectThisTicket also sets IsSelect to true.
    /// </summary>
    [Inject()]
    public virtual MoneyInUseController MoneyInUseController
    {
        get
        {
            if ((this._MoneyInUseController == null))
            {
                this._MoneyInUseController = (this.Container.CreateInstance(typeof(MoneyInUseController)) as MoneyInUseController);
            }
            return this._MoneyInUseController;
        }
        set
        {
            this._MoneyInUseController = value;
        }
    }
    
    [Inject()]
    public virtual ShopMenuController ShopMenuController
    {
        get
        {
            if ((this._ShopMenuController == null))
            {
                this._ShopMenuController = (this.Container.CreateInstance(typeof(ShopMenuController)) as ShopMenuController);
            }
            return this._ShopMenuController;
        }
        set
        {
            this._ShopMenuController = value;
        }
    }
    
    [Inject()]
    public virtual PopupCommonController PopupCommonController
    {
        get
        {
            if ((this._PopupCommonController == null))
            {
                this._PopupCommonController = (this.Container.CreateInstance(typeof(PopupCommonController)) as PopupCommonController);
            }
            return this._PopupCommonController;
        }
        set
        {
            this._PopupCommonController = value;
        }
    }
    
    [Inject()]
    public virtual GachaPackController GachaPackController
    {
        get
        {
            if ((this._GachaPackController == null))
            {
                this._GachaPackController = (this.Container.CreateInstance(typeof(GachaPackController)) as GachaPackController);
            }
            return this._GachaPackController;
        }
        set
        {
            this._GachaPackController = value;
        }
    }
    
    [Inject()]
    public virtual ExpandEquipBoxController ExpandEquipBoxController
    {
        get
        {
            if ((this._ExpandEquipBoxController == null))
            {
                this._ExpandEquipBoxController = (this.Container.CreateInstance(typeof(ExpandEquipBoxController)) as ExpandEquipBoxController);
            }
            return this._ExpandEquipBoxController;
        }
        set
        {
            this._ExpandEquipBoxController = value;
        }
    }
    
    [Inject()]
    public virtual ExpandHeroBoxController ExpandHeroBoxController
    {
        get
        {
            if ((this._ExpandHeroBoxController == null))
            {
                this._ExpandHeroBoxController = (this.Container.CreateInstance(typeof(ExpandHeroBoxController)) as ExpandHeroBoxController);
            }
            return this._ExpandHeroBoxController;
        }
        set
        {
            this._ExpandHeroBoxController = value;
        }
    }
    
    [Inject()]
    public virtual GachaBannerController GachaBannerController
    {
        get
        {
            if ((this._GachaBannerController == null))
            {
                this._GachaBannerController = (this.Container.CreateInstance(typeof(GachaBannerController)) as GachaBannerController);
            }
            return this._GachaBannerController;
        }
        set
        {
            this._GachaBannerController = value;
        }
    }
    
    /// <summary>
    /// Left empty, so all registration happens in LoadAsync; the subclass Load calls only this.
    /// </summary>
    public override void Load()
    {
    }
    
    /// <summary>
    /// Registers the controllers in eight pairs with nine yields in all. Reading each property here
    /// is what triggers lazy creation, so a controller that was not set earlier is built at its
    /// registration line.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
        // The first yield comes before any registration, so no controller is created or registered
        // on the first step.
        yield return null;
        
        // Each RegisterController call hands the property value to the container under the
        // controller's own type.
        this.Container.RegisterController<GachaResultController>(this.GachaResultController);
        
        this.Container.RegisterController<InputDialogController>(this.InputDialogController);
        
        // Yields between pairs split the sixteen registrations across resumptions, with at most
        // two in each.
        yield return null;
        
        this.Container.RegisterController<PopupRequestMoneyController>(this.PopupRequestMoneyController);
        
        this.Container.RegisterController<ShopBannerController>(this.ShopBannerController);
        
        yield return null;
        
        this.Container.RegisterController<InputElementController>(this.InputElementController);
        
        this.Container.RegisterController<GuerrillaShopController>(this.GuerrillaShopController);
        
        yield return null;
        
        // ShopNavigatorController and GachaController are registered in the fourth pair.
        this.Container.RegisterController<ShopNavigatorController>(this.ShopNavigatorController);
        
        this.Container.RegisterController<GachaController>(this.GachaController);
        
        yield return null;
        
        this.Container.RegisterController<PopupMoneyUseController>(this.PopupMoneyUseController);
        
        this.Container.RegisterController<MoneyInUseController>(this.MoneyInUseController);
        
        yield return null;
        
        // ShopMenuController is registered in the sixth pair, two pairs after
        // ShopNavigatorController.
        this.Container.RegisterController<ShopMenuController>(this.ShopMenuController);
        
        this.Container.RegisterController<PopupCommonController>(this.PopupCommonController);
        
        yield return null;
        
        this.Container.RegisterController<GachaPackController>(this.GachaPackController);
        
        this.Container.RegisterController<ExpandEquipBoxController>(this.ExpandEquipBoxController);
        
        yield return null;
        
        this.Container.RegisterController<ExpandHeroBoxController>(this.ExpandHeroBoxController);
        
        this.Container.RegisterController<GachaBannerController>(this.GachaBannerController);
        
        // The final yield adds one more resumption after the last pair, ExpandHeroBoxController
        // and GachaBannerController, has been registered.
        yield return null;
    }
}
