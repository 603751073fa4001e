/*
 * Registers the deck-related controllers with the dependency container: five controller properties
 * each hold a controller that is either injected or created on first read through
 * Container.CreateInstance, and LoadAsync reads them in a fixed order and hands each one to
 * Container.RegisterController. Load does nothing, so registration happens only when LoadAsync is
 * enumerated.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using UnityEngine;
using System.Collections;

public class DeckSubSystemLoaderBase : SystemLoader {

	private HeroIconController  _HeroIconController;

	private HeroDeckController  _HeroDeckController;

	private HeroBattleDeckPrepareController  _HeroBattleDeckPrepareController;

	private HeroDeckSlotController  _HeroDeckSlotController;

	private HeroBattleDeckController  _HeroBattleDeckController;

	[Inject]
    public virtual HeroIconController HeroIconController
    {
		get {
			// Null means nothing has been injected or assigned yet; the first read creates one
			// instance and caches it, so later reads and the registration in LoadAsync share the
			// same object. The four properties below follow the same pattern.
			if (_HeroIconController == null){
				_HeroIconController = Container.CreateInstance(typeof(HeroIconController)) as HeroIconController;
			}
			return _HeroIconController;
		}
		set  {
			_HeroIconController = value;
		}
    }

	[Inject]
    public virtual HeroDeckController HeroDeckController
    {
		get {
			if (_HeroDeckController == null){
				_HeroDeckController = Container.CreateInstance(typeof(HeroDeckController)) as HeroDeckController;
			}
			return _HeroDeckController;
		}
		set  {
			_HeroDeckController = value;
		}
    }

	[Inject]
    public virtual HeroBattleDeckPrepareController HeroBattleDeckPrepareController
    {
		get {
			if (_HeroBattleDeckPrepareController == null){
				_HeroBattleDeckPrepareController = Container.CreateInstance(typeof(HeroBattleDeckPrepareController)) as HeroBattleDeckPrepareController;
			}
			return _HeroBattleDeckPrepareController;
		}
		set  {
			_HeroBattleDeckPrepareController = value;
		}
    }

	[Inject]
    public virtual HeroDeckSlotController HeroDeckSlotController
    {
		get {
			if (_HeroDeckSlotController == null){
				_HeroDeckSlotController = Container.CreateInstance(typeof(HeroDeckSlotController)) as HeroDeckSlotController;
			}
			return _HeroDeckSlotController;
		}
		set  {
			_HeroDeckSlotController = value;
		}
    }

	[Inject]
    public virtual HeroBattleDeckController HeroBattleDeckController
    {
		get {
			if (_HeroBattleDeckController == null){
				_HeroBattleDeckController = Container.CreateInstance(typeof(HeroBattleDeckController)) as HeroBattleDeckController;
			}
			return _HeroBattleDeckController;
		}
		set  {
			_HeroBattleDeckController = value;
		}
    }

	public override void Load () {

	}


	/// <summary>
	/// Each yield return null hands control back to whatever drives the enumerator, so the five
	/// registrations are split into three batches of two, two and one rather than done in a single
	/// step.
	/// </summary>
	public override IEnumerator LoadAsync () {
		yield return null;
		Container.RegisterController(this.HeroIconController);
		Container.RegisterController(this.HeroDeckController);
		yield return null;
		Container.RegisterController(this.HeroBattleDeckPrepareController);
		Container.RegisterController(this.HeroDeckSlotController);
		yield return null;
		Container.RegisterController(this.HeroBattleDeckController);
	}
}
