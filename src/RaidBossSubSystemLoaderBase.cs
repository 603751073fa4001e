/*
 * Supplies the ten raid-related controllers and registers them with the container in pairs across
 * several steps of an enumerator. Each controller property takes an injected instance or builds
 * one lazily from the container, so reading a property during registration is enough to create it.
 * Load does nothing; all registration happens in LoadAsync, so a caller that runs only Load
 * registers no controllers.
 */
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UnityEngine;


public class RaidBossSubSystemLoaderBase : SystemLoader {
        /// <summary>
        /// Backing fields stay null until either injection assigns them or a getter first builds an
        /// instance.
        /// </summary>
        private RaidExchangePackController _RaidExchangePackController;
        private RaidStageInfoController _RaidStageInfoController;
        private RaidBattleResultController _RaidBattleResultController;
        private RaidMenuController _RaidMenuController;
        private RaidStageItemController _RaidStageItemController;
        private UserInRaidController _UserInRaidController;
        private RaidIntroController _RaidIntroController;
        private RaidExchangeController _RaidExchangeController;
        private RaidRewardInfoController _RaidRewardInfoController;
        private MiscController _MiscController;

        /// <summary>
        /// Every controller property follows this pattern: the container may set it through
        /// [Inject], and if it is still null on first read the getter creates one with
        /// Container.CreateInstance and caches it. The `as` cast yields null if the created object
        /// is not of the expected type, and the null check then retries on the next read.
        /// </summary>
        [Inject]
        public virtual RaidExchangePackController RaidExchangePackController {
            get {
                if ( _RaidExchangePackController == null )    {
                    _RaidExchangePackController = Container.CreateInstance(typeof(RaidExchangePackController)) as RaidExchangePackController;
                }
                return _RaidExchangePackController;
            }
            // Assigning null here makes the next read build a fresh instance.
            set { _RaidExchangePackController = value; }
        }
        
        [Inject]
        public virtual RaidStageInfoController RaidStageInfoController {
            get {
                if ( _RaidStageInfoController == null )    {
                    _RaidStageInfoController = Container.CreateInstance(typeof(RaidStageInfoController)) as RaidStageInfoController;
                }
                return _RaidStageInfoController;
            }
            set { _RaidStageInfoController = value; }
        }
        
        [Inject]
        public virtual RaidBattleResultController RaidBattleResultController {
            get {
                if ( _RaidBattleResultController == null )    {
                    _RaidBattleResultController = Container.CreateInstance(typeof(RaidBattleResultController)) as RaidBattleResultController;
                }
                return _RaidBattleResultController;
            }
            set { _RaidBattleResultController = value; }
        }
        
        [Inject]
        public virtual RaidMenuController RaidMenuController {
            get {
                if ( _RaidMenuController == null )    {
                    _RaidMenuController = Container.CreateInstance(typeof(RaidMenuController)) as RaidMenuController;
                }
                return _RaidMenuController;
            }
            set { _RaidMenuController = value; }
        }
        
        [Inject]
        public virtual RaidStageItemController RaidStageItemController {
            get {
                if ( _RaidStageItemController == null )    {
                    _RaidStageItemController = Container.CreateInstance(typeof(RaidStageItemController)) as RaidStageItemController;
                }
                return _RaidStageItemController;
            }
            set { _RaidStageItemController = value; }
        }
        
        [Inject]
        public virtual UserInRaidController UserInRaidController {
            get {
                if ( _UserInRaidController == null )    {
                    _UserInRaidController = Container.CreateInstance(typeof(UserInRaidController)) as UserInRaidController;
                }
                return _UserInRaidController;
            }
            set { _UserInRaidController = value; }
        }
        
        [Inject]
        public virtual RaidIntroController RaidIntroController {
            get {
                if ( _RaidIntroController == null )    {
                    _RaidIntroController = Container.CreateInstance(typeof(RaidIntroController)) as RaidIntroController;
                }
                return _RaidIntroController;
            }
            set { _RaidIntroController = value; }
        }
        
        [Inject]
        public virtual RaidExchangeController RaidExchangeController {
            get {
                if ( _RaidExchangeController == null )    {
                    _RaidExchangeController = Container.CreateInstance(typeof(RaidExchangeController)) as RaidExchangeController;
                }
                return _RaidExchangeController;
            }
            set { _RaidExchangeController = value; }
        }
        
        [Inject]
        public virtual RaidRewardInfoController RaidRewardInfoController {
            get {
                if ( _RaidRewardInfoController == null )    {
                    _RaidRewardInfoController = Container.CreateInstance(typeof(RaidRewardInfoController)) as RaidRewardInfoController;
                }
                return _RaidRewardInfoController;
            }
            set { _RaidRewardInfoController = value; }
        }
        
        /// <summary>
        /// MiscController is handled like the raid controllers and is registered in the last pair.
        /// </summary>
        [Inject]
        public virtual MiscController MiscController {
            get {
                if ( _MiscController == null )    {
                    _MiscController = Container.CreateInstance(typeof(MiscController)) as MiscController;
                }
                return _MiscController;
            }
            set { _MiscController = value; }
        }

    /// <summary>
    /// Left empty on purpose in this base; the concrete loader calls it and still gets nothing
    /// registered here.
    /// </summary>
    public override void Load() {
        
    }
    
    /// <summary>
    /// Ten controllers are registered two at a time between six `yield return null` steps, so the
    /// whole load takes five registration steps plus a leading and trailing pause. Each `yield
    /// return null` hands control back to whatever drives the enumerator before the next pair.
    /// </summary>
    public override IEnumerator LoadAsync() {        
        yield return null;
        // Reading the property here triggers lazy creation, so a controller not injected earlier
        // is built at this moment.
        Container.RegisterController(RaidExchangePackController);
        Container.RegisterController(RaidStageInfoController);
        yield return null;
        Container.RegisterController(RaidBattleResultController);
        Container.RegisterController(RaidMenuController);
        yield return null;
        Container.RegisterController(RaidStageItemController);
        Container.RegisterController(UserInRaidController);
        yield return null;
        Container.RegisterController(RaidIntroController);
        Container.RegisterController(RaidExchangeController);
        yield return null;
        Container.RegisterController(RaidRewardInfoController);
        Container.RegisterController(MiscController);
        // Trailing yield gives one more step after the last registration before the enumerator
        // finishes.
        yield return null;
    }
}
