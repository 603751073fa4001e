/*
 * Supplies eleven dungeon-screen controllers to the dependency container and registers each one.
 * Each controller is a property marked Inject, so the container may assign it. When nothing was
 * assigned, the getter builds an instance through Container.CreateInstance and caches it in a
 * private field. LoadAsync reads every property, so any missing controller is created there, and
 * then registers it under its own type. Registration happens only in LoadAsync, never in Load, so
 * the enumerator must be driven to completion before all eleven controllers are registered.
 */
using uFrame.Kernel;
using uFrame.IOC;
using System.Collections;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UniRx;
using Core;
using UnityEngine;
using DG.Tweening;
public class DungeonSubSystemLoaderBase : SystemLoader
{
    
    	/// <summary>
    	/// Cache for the property below, which is null until injection or the first read.
    	/// </summary>
    	private TestController _TestController;
    	/// <summary>
    	/// Getter and setter share the cache: assigning null makes the next read build a fresh
    	/// instance. The cast uses "as", so a non-matching result leaves the field null and the
    	/// next read tries again.
    	/// </summary>
    	[Inject]
    	public virtual TestController TestController
    	{
    	    get
            {
                if (_TestController == null)
                {
    				this._TestController = this.Container.CreateInstance(typeof(TestController)) as TestController;
                }
                
                return _TestController;
            }
            set
            {
                _TestController = value;
            }
        }

    	/// <summary>
    	/// Cache for HeroDetailController, filled by injection or by the first getter call.
    	/// </summary>
    	private HeroDetailController _HeroDetailController;
    	[Inject]
    	public virtual HeroDetailController HeroDetailController
    	{
    	    // Lazy getter: it creates and caches an instance only when nothing is stored yet, so
    	    // repeated reads return the same object.
    	    get
            {
                if (_HeroDetailController == null)
                {
    				this._HeroDetailController = this.Container.CreateInstance(typeof(HeroDetailController)) as HeroDetailController;
                }
                
                return _HeroDetailController;
            }
            set
            {
                _HeroDetailController = value;
            }
        }

    	/// <summary>
    	/// Cache for DungeonEventExchangeController, filled by injection or lazily by the getter.
    	/// </summary>
    	private DungeonEventExchangeController _DungeonEventExchangeController;
    	[Inject]
    	public virtual DungeonEventExchangeController DungeonEventExchangeController
    	{
    	    get
            {
                if (_DungeonEventExchangeController == null)
                {
    				this._DungeonEventExchangeController = this.Container.CreateInstance(typeof(DungeonEventExchangeController)) as DungeonEventExchangeController;
                }
                
                return _DungeonEventExchangeController;
            }
            set
            {
                _DungeonEventExchangeController = value;
            }
        }

    	/// <summary>
    	/// Cache for DungeonExchangePackController, filled by injection or lazily by the getter.
    	/// </summary>
    	private DungeonExchangePackController _DungeonExchangePackController;
    	[Inject]
    	public virtual DungeonExchangePackController DungeonExchangePackController
    	{
    	    get
            {
                if (_DungeonExchangePackController == null)
                {
    				this._DungeonExchangePackController = this.Container.CreateInstance(typeof(DungeonExchangePackController)) as DungeonExchangePackController;
                }
                
                return _DungeonExchangePackController;
            }
            set
            {
                _DungeonExchangePackController = value;
            }
        }

    	/// <summary>
    	/// Cache for AdventureDungeonController, filled by injection or lazily by the getter.
    	/// </summary>
    	private AdventureDungeonController _AdventureDungeonController;
    	[Inject]
    	public virtual AdventureDungeonController AdventureDungeonController
    	{
    	    get
            {
                if (_AdventureDungeonController == null)
                {
    				this._AdventureDungeonController = this.Container.CreateInstance(typeof(AdventureDungeonController)) as AdventureDungeonController;
                }
                
                return _AdventureDungeonController;
            }
            set
            {
                _AdventureDungeonController = value;
            }
        }

    	/// <summary>
    	/// Cache for DungeonController, filled by injection or lazily by the getter.
    	/// </summary>
    	private DungeonController _DungeonController;
    	[Inject]
    	public virtual DungeonController DungeonController
    	{
    	    get
            {
                if (_DungeonController == null)
                {
    				this._DungeonController = this.Container.CreateInstance(typeof(DungeonController)) as DungeonController;
                }
                
                return _DungeonController;
            }
            set
            {
                _DungeonController = value;
            }
        }

    	/// <summary>
    	/// Cache for DungeonCommonExchangeController, filled by injection or lazily by the getter.
    	/// </summary>
    	private DungeonCommonExchangeController _DungeonCommonExchangeController;
    	[Inject]
    	public virtual DungeonCommonExchangeController DungeonCommonExchangeController
    	{
    	    get
            {
                if (_DungeonCommonExchangeController == null)
                {
    				this._DungeonCommonExchangeController = this.Container.CreateInstance(typeof(DungeonCommonExchangeController)) as DungeonCommonExchangeController;
                }
                
                return _DungeonCommonExchangeController;
            }
            set
            {
                _DungeonCommonExchangeController = value;
            }
        }

    	/// <summary>
    	/// Cache for TestItemController, filled by injection or lazily by the getter.
    	/// </summary>
    	private TestItemController _TestItemController;
    	[Inject]
    	public virtual TestItemController TestItemController
    	{
    	    get
            {
                if (_TestItemController == null)
                {
    				this._TestItemController = this.Container.CreateInstance(typeof(TestItemController)) as TestItemController;
                }
                
                return _TestItemController;
            }
            set
            {
                _TestItemController = value;
            }
        }

    	/// <summary>
    	/// Cache for DungeonSchedulePopupController, filled by injection or lazily by the getter.
    	/// </summary>
    	private DungeonSchedulePopupController _DungeonSchedulePopupController;
    	[Inject]
    	public virtual DungeonSchedulePopupController DungeonSchedulePopupController
    	{
    	    get
            {
                if (_DungeonSchedulePopupController == null)
                {
    				this._DungeonSchedulePopupController = this.Container.CreateInstance(typeof(DungeonSchedulePopupController)) as DungeonSchedulePopupController;
                }
                
                return _DungeonSchedulePopupController;
            }
            set
            {
                _DungeonSchedulePopupController = value;
            }
        }

    	/// <summary>
    	/// Cache for DungeonScheduleDayButtonController, filled by injection or lazily by the
    	/// getter.
    	/// </summary>
    	private DungeonScheduleDayButtonController _DungeonScheduleDayButtonController;
    	[Inject]
    	public virtual DungeonScheduleDayButtonController DungeonScheduleDayButtonController
    	{
    	    get
            {
                if (_DungeonScheduleDayButtonController == null)
                {
    				this._DungeonScheduleDayButtonController = this.Container.CreateInstance(typeof(DungeonScheduleDayButtonController)) as DungeonScheduleDayButtonController;
                }
                
                return _DungeonScheduleDayButtonController;
            }
            set
            {
                _DungeonScheduleDayButtonController = value;
            }
        }

    	/// <summary>
    	/// Cache for DungeonScheduleRowController, filled by injection or lazily by the getter.
    	/// </summary>
    	private DungeonScheduleRowController _DungeonScheduleRowController;
    	[Inject]
    	public virtual DungeonScheduleRowController DungeonScheduleRowController
    	{
    	    get
            {
                if (_DungeonScheduleRowController == null)
                {
    				this._DungeonScheduleRowController = this.Container.CreateInstance(typeof(DungeonScheduleRowController)) as DungeonScheduleRowController;
                }
                
                return _DungeonScheduleRowController;
            }
            set
            {
                _DungeonScheduleRowController = value;
            }
        }

        /// <summary>
        /// Left empty, so synchronous loading registers nothing; the controllers are registered
        /// only by LoadAsync.
        /// </summary>
        public override void Load()
        {
            
        }

        /// <summary>
        /// Registers the controllers in pairs, yielding null before, between and after the pairs.
        /// The caller therefore resumes the enumerator seven times, and registration is spread
        /// across those steps instead of happening all at once.
        /// </summary>
        public override IEnumerator LoadAsync()
        {
            // Yields once before any registration, so no controller is registered until the
            // enumerator is advanced a second time.
            yield return null;
            // Reading the property here creates the controller if it was not injected, and that
            // same instance is what gets registered.
            this.Container.RegisterController<TestController>(this.TestController);
            this.Container.RegisterController<HeroDetailController>(this.HeroDetailController);
            yield return null;
            this.Container.RegisterController<DungeonEventExchangeController>(this.DungeonEventExchangeController);
            this.Container.RegisterController<DungeonExchangePackController>(this.DungeonExchangePackController);
            yield return null;
            this.Container.RegisterController<AdventureDungeonController>(this.AdventureDungeonController);
            this.Container.RegisterController<DungeonController>(this.DungeonController);
            yield return null;
            this.Container.RegisterController<DungeonCommonExchangeController>(this.DungeonCommonExchangeController);
            this.Container.RegisterController<TestItemController>(this.TestItemController);
            yield return null;
            this.Container.RegisterController<DungeonSchedulePopupController>(this.DungeonSchedulePopupController);
            this.Container.RegisterController<DungeonScheduleDayButtonController>(this.DungeonScheduleDayButtonController);
            yield return null;
            // The last controller is registered alone, and one final yield follows it before the
            // enumerator finishes.
            this.Container.RegisterController<DungeonScheduleRowController>(this.DungeonScheduleRowController);
            yield return null;
        }
}
