/*
 * Registers the hero subsystem's controllers with the dependency container. Each controller sits
 * behind an injectable property with a private backing field; the getter has the container create
 * the controller on first read unless one was injected or assigned, and later reads return that
 * same instance. LoadAsync reads these properties and registers the instances two per step,
 * yielding between pairs, with UserLevelUpController alone in the last step. Load does nothing.
 */
using uFrame.MVVM;
using System.Collections;
using uFrame.Kernel;
using uFrame.IOC;
public class HeroSubSystemLoaderBase : SystemLoader {
    
    /// <summary>
    /// Backing field that stays null until the container injects a value, the setter assigns one,
    /// or the getter first creates one.
    /// </summary>
    private HeroRankingScreenController _HeroRankingScreenController;
    
    private HeroController _HeroController;
    
    private HeroRankingAnimController _HeroRankingAnimController;
    
    private HolyWaterController _HolyWaterController;
    
    private HeroInBagController _HeroInBagController;
    
    private HeroRankingIconController _HeroRankingIconController;
    
    private HeroesOfBagController _HeroesOfBagController;
    
    private HeroMenuController _HeroMenuController;
    
    private HeroStrengthenMenuController _HeroStrengthenMenuController;
    
    private HeroEquipController _HeroEquipController;
    
    private FriendHeroController _FriendHeroController;
    
    private FriendHeroScreenController _FriendHeroScreenController;
    
    private UserLevelUpController _UserLevelUpController;
    
    /// <summary>
    /// InjectAttribute lets the container fill this property; the setter stores any value, and
    /// storing null makes the next read create a new instance.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroRankingScreenController HeroRankingScreenController {
        get {
            // Only a null field triggers creation: a first read with nothing injected builds one
            // instance and keeps it for every read after it.
            if ((this._HeroRankingScreenController == null)) {
                // The as cast gives null if the container returns another type, and the next read
                // then tries creation again.
                this._HeroRankingScreenController = (this.Container.CreateInstance(typeof(HeroRankingScreenController)) as HeroRankingScreenController);
            }
            return this._HeroRankingScreenController;
        }
        set {
            this._HeroRankingScreenController = value;
        }
    }
    
    /// <summary>
    /// Registered alongside the ranking screen controller in the first LoadAsync step.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroController HeroController {
        get {
            if ((this._HeroController == null)) {
                this._HeroController = (this.Container.CreateInstance(typeof(HeroController)) as HeroController);
            }
            return this._HeroController;
        }
        set {
            this._HeroController = value;
        }
    }
    
    /// <summary>
    /// Registered with the holy water controller in the second LoadAsync step.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroRankingAnimController HeroRankingAnimController {
        get {
            if ((this._HeroRankingAnimController == null)) {
                this._HeroRankingAnimController = (this.Container.CreateInstance(typeof(HeroRankingAnimController)) as HeroRankingAnimController);
            }
            return this._HeroRankingAnimController;
        }
        set {
            this._HeroRankingAnimController = value;
        }
    }
    
    /// <summary>
    /// Registered in the second LoadAsync step, after the ranking animation controller.
    /// </summary>
    [InjectAttribute()]
    public virtual HolyWaterController HolyWaterController {
        get {
            if ((this._HolyWaterController == null)) {
                this._HolyWaterController = (this.Container.CreateInstance(typeof(HolyWaterController)) as HolyWaterController);
            }
            return this._HolyWaterController;
        }
        set {
            this._HolyWaterController = value;
        }
    }
    
    /// <summary>
    /// Registered with the ranking icon controller in the third LoadAsync step.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroInBagController HeroInBagController {
        get {
            if ((this._HeroInBagController == null)) {
                this._HeroInBagController = (this.Container.CreateInstance(typeof(HeroInBagController)) as HeroInBagController);
            }
            return this._HeroInBagController;
        }
        set {
            this._HeroInBagController = value;
        }
    }
    
    /// <summary>
    /// Registered in the third LoadAsync step, after the hero-in-bag controller.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroRankingIconController HeroRankingIconController {
        get {
            if ((this._HeroRankingIconController == null)) {
                this._HeroRankingIconController = (this.Container.CreateInstance(typeof(HeroRankingIconController)) as HeroRankingIconController);
            }
            return this._HeroRankingIconController;
        }
        set {
            this._HeroRankingIconController = value;
        }
    }
    
    /// <summary>
    /// Registered with the hero menu controller in the fourth LoadAsync step.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroesOfBagController HeroesOfBagController {
        get {
            if ((this._HeroesOfBagController == null)) {
                this._HeroesOfBagController = (this.Container.CreateInstance(typeof(HeroesOfBagController)) as HeroesOfBagController);
            }
            return this._HeroesOfBagController;
        }
        set {
            this._HeroesOfBagController = value;
        }
    }
    
    /// <summary>
    /// Registered in the fourth LoadAsync step, after the heroes-of-bag controller.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroMenuController HeroMenuController {
        get {
            if ((this._HeroMenuController == null)) {
                this._HeroMenuController = (this.Container.CreateInstance(typeof(HeroMenuController)) as HeroMenuController);
            }
            return this._HeroMenuController;
        }
        set {
            this._HeroMenuController = value;
        }
    }
    
    /// <summary>
    /// Registered with the equip controller in the fifth LoadAsync step.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroStrengthenMenuController HeroStrengthenMenuController {
        get {
            if ((this._HeroStrengthenMenuController == null)) {
                this._HeroStrengthenMenuController = (this.Container.CreateInstance(typeof(HeroStrengthenMenuController)) as HeroStrengthenMenuController);
            }
            return this._HeroStrengthenMenuController;
        }
        set {
            this._HeroStrengthenMenuController = value;
        }
    }
    
    /// <summary>
    /// Registered in the fifth LoadAsync step, after the strengthen menu controller.
    /// </summary>
    [InjectAttribute()]
    public virtual HeroEquipController HeroEquipController {
        get {
            if ((this._HeroEquipController == null)) {
                this._HeroEquipController = (this.Container.CreateInstance(typeof(HeroEquipController)) as HeroEquipController);
            }
            return this._HeroEquipController;
        }
        set {
            this._HeroEquipController = value;
        }
    }
    
    /// <summary>
    /// Registered with the friend hero screen controller in the sixth LoadAsync step.
    /// </summary>
    [InjectAttribute()]
    public virtual FriendHeroController FriendHeroController {
        get {
            if ((this._FriendHeroController == null)) {
                this._FriendHeroController = (this.Container.CreateInstance(typeof(FriendHeroController)) as FriendHeroController);
            }
            return this._FriendHeroController;
        }
        set {
            this._FriendHeroController = value;
        }
    }
    
    /// <summary>
    /// Registered in the sixth LoadAsync step, after the friend hero controller.
    /// </summary>
    [InjectAttribute()]
    public virtual FriendHeroScreenController FriendHeroScreenController {
        get {
            if ((this._FriendHeroScreenController == null)) {
                this._FriendHeroScreenController = (this.Container.CreateInstance(typeof(FriendHeroScreenController)) as FriendHeroScreenController);
            }
            return this._FriendHeroScreenController;
        }
        set {
            this._FriendHeroScreenController = value;
        }
    }
    
    /// <summary>
    /// Registered alone in the final LoadAsync step.
    /// </summary>
    [InjectAttribute()]
    public virtual UserLevelUpController UserLevelUpController {
        get {
            if ((this._UserLevelUpController == null)) {
                this._UserLevelUpController = (this.Container.CreateInstance(typeof(UserLevelUpController)) as UserLevelUpController);
            }
            return this._UserLevelUpController;
        }
        set {
            this._UserLevelUpController = value;
        }
    }
    
    /// <summary>
    /// Empty override: all registration happens in LoadAsync, so calling Load by itself registers
    /// nothing.
    /// </summary>
    public override void Load() {
    }
    
    /// <summary>
    /// Coroutine that registers the fourteen controllers in seven pairs of two, except the last
    /// step, which holds one.
    /// </summary>
    public override IEnumerator LoadAsync() {
        // The opening yield puts off every registration by one step, so nothing is in the
        // container when LoadAsync first returns.
        yield return null;
        
        // First
        this.Container.RegisterController<HeroRankingScreenController>(this.HeroRankingScreenController);
        // Reading each property here creates the controller if none was injected or assigned, so
        // the container and the property hold the same instance.
        this.Container.RegisterController<HeroController>(this.HeroController);
        
        // Each yield moves the next pair to a later step, so controllers in later pairs are not
        // yet registered while earlier steps run.
        yield return null;
        // Second
        this.Container.RegisterController<HeroRankingAnimController>(this.HeroRankingAnimController);
        this.Container.RegisterController<HolyWaterController>(this.HolyWaterController);
        
        yield return null;
        // Next
        this.Container.RegisterController<HeroInBagController>(this.HeroInBagController);
        this.Container.RegisterController<HeroRankingIconController>(this.HeroRankingIconController);
        
        yield return null;
        // End
        this.Container.RegisterController<HeroesOfBagController>(this.HeroesOfBagController);
        this.Container.RegisterController<HeroMenuController>(this.HeroMenuController);
        
        // Fifth step: strengthen menu and equip controllers.
        yield return null;
        this.Container.RegisterController<HeroStrengthenMenuController>(this.HeroStrengthenMenuController);
        this.Container.RegisterController<HeroEquipController>(this.HeroEquipController);
        
        // Sixth step: friend hero and friend hero screen controllers.
        yield return null;
        this.Container.RegisterController<FriendHeroController>(this.FriendHeroController);
        this.Container.RegisterController<FriendHeroScreenController>(this.FriendHeroScreenController);
        
        yield return null;
        // The last registration; the coroutine ends right after it with no further yield.
        this.Container.RegisterController<UserLevelUpController>(this.UserLevelUpController);
    }
}
