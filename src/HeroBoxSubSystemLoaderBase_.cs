/*
 * Supplies the hero box subsystem's nineteen controllers to the dependency container. Each
 * controller sits behind a property that the container may fill through injection. Otherwise the
 * getter creates one through the container on first read and keeps it in the backing field.
 * LoadAsync then reads every property in a fixed order and registers the result as a controller,
 * two per step with a yield between steps. The synchronous Load does nothing, so registration
 * happens only when LoadAsync runs to completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
/// <summary>
/// Holds references or creates instances of objects referenced by the Hero Box Sub System.
/// </summary>
public partial class HeroBoxSubSystemLoaderBase : SystemLoader
{
    /// <summary>
    /// Backing fields for the controller properties below. Each stays null until a setter assigns
    /// it or the getter creates an instance on first read; after that the same object is returned
    /// on later reads unless the setter replaces it.
    /// </summary>
    private HeroChooseTicketListController _HeroChooseTicketListController;
    private HeroIconMiniController _HeroIconMiniController;
    private PopupWarningSellHeroController _PopupWarningSellHeroController;
    private HeroCollectionController _HeroCollectionController;
    private EnemyIconController _EnemyIconController;
    private PopupHeroDetailController _PopupHeroDetailController;
    private PopupConfirmCommonController _PopupConfirmCommonController;
    private SellHeroController _SellHeroController;
    private ChangeLeaderController _ChangeLeaderController;
    private PopupConfirmSellHeroController _PopupConfirmSellHeroController;
    private HeroBoxController _HeroBoxController;
    private HeroIconController _HeroIconController;
    private HeroBoxContainerController _HeroBoxContainerController;
    private HeroAnimationController _HeroAnimationController;
    private HeroListController _HeroListController;
    private CategoryItemController _CategoryItemController;
    private PopupSortHeroBoxController _PopupSortHeroBoxController;
    private HeroEnemyIconController _HeroEnemyIconController;
    private PopupConfirmHeroHasEquipController _PopupConfirmHeroHasEquipController;
    /// <summary>
    /// Marked for injection, so the container can assign an instance through the setter. The getter
    /// creates one only while the field is null. The as cast gives null rather than throwing if the
    /// created object is of another type, and a null result leaves the field null, so the next read
    /// tries again. Registered in the first step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual HeroChooseTicketListController HeroChooseTicketListController
    {
        get
        {
            if ((this._HeroChooseTicketListController == null))
            {
                this._HeroChooseTicketListController = (this.Container.CreateInstance(typeof(HeroChooseTicketListController)) as HeroChooseTicketListController);
            }
            return this._HeroChooseTicketListController;
        }
        // Assigning null clears the cached controller, so the next read creates a fresh one
        // through the container.
        set
        {
            this._HeroChooseTicketListController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the first step of LoadAsync, right after
    /// HeroChooseTicketListController.
    /// </summary>
    [InjectAttribute]
    public virtual HeroIconMiniController HeroIconMiniController
    {
        get
        {
            if ((this._HeroIconMiniController == null))
            {
                this._HeroIconMiniController = (this.Container.CreateInstance(typeof(HeroIconMiniController)) as HeroIconMiniController);
            }
            return this._HeroIconMiniController;
        }
        set
        {
            this._HeroIconMiniController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the second step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual PopupWarningSellHeroController PopupWarningSellHeroController
    {
        get
        {
            if ((this._PopupWarningSellHeroController == null))
            {
                this._PopupWarningSellHeroController = (this.Container.CreateInstance(typeof(PopupWarningSellHeroController)) as PopupWarningSellHeroController);
            }
            return this._PopupWarningSellHeroController;
        }
        set
        {
            this._PopupWarningSellHeroController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the second step of LoadAsync, after
    /// PopupWarningSellHeroController.
    /// </summary>
    [InjectAttribute]
    public virtual HeroCollectionController HeroCollectionController
    {
        get
        {
            if ((this._HeroCollectionController == null))
            {
                this._HeroCollectionController = (this.Container.CreateInstance(typeof(HeroCollectionController)) as HeroCollectionController);
            }
            return this._HeroCollectionController;
        }
        set
        {
            this._HeroCollectionController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the third step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual EnemyIconController EnemyIconController
    {
        get
        {
            if ((this._EnemyIconController == null))
            {
                this._EnemyIconController = (this.Container.CreateInstance(typeof(EnemyIconController)) as EnemyIconController);
            }
            return this._EnemyIconController;
        }
        set
        {
            this._EnemyIconController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the third step of LoadAsync, after EnemyIconController.
    /// </summary>
    [InjectAttribute]
    public virtual PopupHeroDetailController PopupHeroDetailController
    {
        get
        {
            if ((this._PopupHeroDetailController == null))
            {
                this._PopupHeroDetailController = (this.Container.CreateInstance(typeof(PopupHeroDetailController)) as PopupHeroDetailController);
            }
            return this._PopupHeroDetailController;
        }
        set
        {
            this._PopupHeroDetailController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the fourth step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual PopupConfirmCommonController PopupConfirmCommonController
    {
        get
        {
            if ((this._PopupConfirmCommonController == null))
            {
                this._PopupConfirmCommonController = (this.Container.CreateInstance(typeof(PopupConfirmCommonController)) as PopupConfirmCommonController);
            }
            return this._PopupConfirmCommonController;
        }
        set
        {
            this._PopupConfirmCommonController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the fourth step of LoadAsync, after
    /// PopupConfirmCommonController.
    /// </summary>
    [InjectAttribute]
    public virtual SellHeroController SellHeroController
    {
        get
        {
            if ((this._SellHeroController == null))
            {
                this._SellHeroController = (this.Container.CreateInstance(typeof(SellHeroController)) as SellHeroController);
            }
            return this._SellHeroController;
        }
        set
        {
            this._SellHeroController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the fifth step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual ChangeLeaderController ChangeLeaderController
    {
        get
        {
            if ((this._ChangeLeaderController == null))
            {
                this._ChangeLeaderController = (this.Container.CreateInstance(typeof(ChangeLeaderController)) as ChangeLeaderController);
            }
            return this._ChangeLeaderController;
        }
        set
        {
            this._ChangeLeaderController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the fifth step of LoadAsync, after ChangeLeaderController.
    /// </summary>
    [InjectAttribute]
    public virtual PopupConfirmSellHeroController PopupConfirmSellHeroController
    {
        get
        {
            if ((this._PopupConfirmSellHeroController == null))
            {
                this._PopupConfirmSellHeroController = (this.Container.CreateInstance(typeof(PopupConfirmSellHeroController)) as PopupConfirmSellHeroController);
            }
            return this._PopupConfirmSellHeroController;
        }
        set
        {
            this._PopupConfirmSellHeroController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the sixth step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual HeroBoxController HeroBoxController
    {
        get
        {
            if ((this._HeroBoxController == null))
            {
                this._HeroBoxController = (this.Container.CreateInstance(typeof(HeroBoxController)) as HeroBoxController);
            }
            return this._HeroBoxController;
        }
        set
        {
            this._HeroBoxController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the sixth step of LoadAsync, after HeroBoxController.
    /// </summary>
    [InjectAttribute]
    public virtual HeroIconController HeroIconController
    {
        get
        {
            if ((this._HeroIconController == null))
            {
                this._HeroIconController = (this.Container.CreateInstance(typeof(HeroIconController)) as HeroIconController);
            }
            return this._HeroIconController;
        }
        set
        {
            this._HeroIconController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the seventh step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual HeroBoxContainerController HeroBoxContainerController
    {
        get
        {
            if ((this._HeroBoxContainerController == null))
            {
                this._HeroBoxContainerController = (this.Container.CreateInstance(typeof(HeroBoxContainerController)) as HeroBoxContainerController);
            }
            return this._HeroBoxContainerController;
        }
        set
        {
            this._HeroBoxContainerController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the seventh step of LoadAsync, after
    /// HeroBoxContainerController.
    /// </summary>
    [InjectAttribute]
    public virtual HeroAnimationController HeroAnimationController
    {
        get
        {
            if ((this._HeroAnimationController == null))
            {
                this._HeroAnimationController = (this.Container.CreateInstance(typeof(HeroAnimationController)) as HeroAnimationController);
            }
            return this._HeroAnimationController;
        }
        set
        {
            this._HeroAnimationController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the eighth step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual HeroListController HeroListController
    {
        get
        {
            if ((this._HeroListController == null))
            {
                this._HeroListController = (this.Container.CreateInstance(typeof(HeroListController)) as HeroListController);
            }
            return this._HeroListController;
        }
        set
        {
            this._HeroListController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the eighth step of LoadAsync, after HeroListController.
    /// </summary>
    [InjectAttribute]
    public virtual CategoryItemController CategoryItemController
    {
        get
        {
            if ((this._CategoryItemController == null))
            {
                this._CategoryItemController = (this.Container.CreateInstance(typeof(CategoryItemController)) as CategoryItemController);
            }
            return this._CategoryItemController;
        }
        set
        {
            this._CategoryItemController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; first of the pair registered in the ninth step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual PopupSortHeroBoxController PopupSortHeroBoxController
    {
        get
        {
            if ((this._PopupSortHeroBoxController == null))
            {
                this._PopupSortHeroBoxController = (this.Container.CreateInstance(typeof(PopupSortHeroBoxController)) as PopupSortHeroBoxController);
            }
            return this._PopupSortHeroBoxController;
        }
        set
        {
            this._PopupSortHeroBoxController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; registered in the ninth step of LoadAsync, after
    /// PopupSortHeroBoxController.
    /// </summary>
    [InjectAttribute]
    public virtual HeroEnemyIconController HeroEnemyIconController
    {
        get
        {
            if ((this._HeroEnemyIconController == null))
            {
                this._HeroEnemyIconController = (this.Container.CreateInstance(typeof(HeroEnemyIconController)) as HeroEnemyIconController);
            }
            return this._HeroEnemyIconController;
        }
        set
        {
            this._HeroEnemyIconController = value;
        }
    }
    
    /// <summary>
    /// Same lazy creation; the only controller in the tenth and last step of LoadAsync.
    /// </summary>
    [InjectAttribute]
    public virtual PopupConfirmHeroHasEquipController PopupConfirmHeroHasEquipController
    {
        get
        {
            if ((this._PopupConfirmHeroHasEquipController == null))
            {
                this._PopupConfirmHeroHasEquipController = (this.Container.CreateInstance(typeof(PopupConfirmHeroHasEquipController)) as PopupConfirmHeroHasEquipController);
            }
            return this._PopupConfirmHeroHasEquipController;
        }
        set
        {
            this._PopupConfirmHeroHasEquipController = value;
        }
    }
    
    /// <summary>
    /// Empty, so loading through the synchronous path registers no controllers; the derived
    /// HeroBoxSubSystemLoader calls it and adds nothing either.
    /// </summary>
    public override void Load()
    {
    }
    
    /// <summary>
    /// Coroutine that registers the controllers with the container. Reading each property before
    /// registering it triggers lazy creation, so every controller not already injected is created
    /// at the moment it is registered, in the order listed. When driven as a Unity coroutine, each
    /// yield return null hands control back until the next frame. That spreads the ten steps across
    /// frames, with two controllers per step except the last.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
        // The first yield comes before any registration, so nothing is registered in the frame in
        // which the coroutine starts.
        yield return null;
        // RegisterController receives the instance read from the property: the injected object if
        // one was set, or a newly created one otherwise.
        this.Container.RegisterController<HeroChooseTicketListController>(this.HeroChooseTicketListController);
        this.Container.RegisterController<HeroIconMiniController>(this.HeroIconMiniController);
        yield return null;
        this.Container.RegisterController<PopupWarningSellHeroController>(this.PopupWarningSellHeroController);
        this.Container.RegisterController<HeroCollectionController>(this.HeroCollectionController);
        yield return null;
        this.Container.RegisterController<EnemyIconController>(this.EnemyIconController);
        this.Container.RegisterController<PopupHeroDetailController>(this.PopupHeroDetailController);
        yield return null;
        this.Container.RegisterController<PopupConfirmCommonController>(this.PopupConfirmCommonController);
        this.Container.RegisterController<SellHeroController>(this.SellHeroController);
        yield return null;
        this.Container.RegisterController<ChangeLeaderController>(this.ChangeLeaderController);
        this.Container.RegisterController<PopupConfirmSellHeroController>(this.PopupConfirmSellHeroController);
        yield return null;
        this.Container.RegisterController<HeroBoxController>(this.HeroBoxController);
        this.Container.RegisterController<HeroIconController>(this.HeroIconController);
        yield return null;
        this.Container.RegisterController<HeroBoxContainerController>(this.HeroBoxContainerController);
        this.Container.RegisterController<HeroAnimationController>(this.HeroAnimationController);
        yield return null;
        this.Container.RegisterController<HeroListController>(this.HeroListController);
        this.Container.RegisterController<CategoryItemController>(this.CategoryItemController);
        yield return null;
        this.Container.RegisterController<PopupSortHeroBoxController>(this.PopupSortHeroBoxController);
        this.Container.RegisterController<HeroEnemyIconController>(this.HeroEnemyIconController);
        yield return null;
        // The nineteenth controller is registered alone after the final yield, and the coroutine
        // then ends with no further yield.
        this.Container.RegisterController<PopupConfirmHeroHasEquipController>(this.PopupConfirmHeroHasEquipController);
    }
}
