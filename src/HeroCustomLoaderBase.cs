/*
 * Supplies the two skin controllers to the uFrame dependency container during asynchronous
 * loading. Each controller property is injectable, and when nothing was injected its getter builds
 * one through Container.CreateInstance on first read and caches it. LoadAsync reads both
 * properties between two empty yields and registers what it gets, while Load does nothing.
 */
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.MVVM;

public class HeroCustomLoaderBase : SystemLoader
{
    private HeroSkinController _HeroSkinController;

    private HeroSkinItemController _HeroSkinItemController;
    
    [Inject]
    public virtual HeroSkinController HeroSkinController
    {
        get
        {
            // The first read with no injected value builds the controller from the container;
            // later reads return that same instance, and an assignment through the setter replaces
            // it.
            if ((_HeroSkinController == null))
            {
                _HeroSkinController = (Container.CreateInstance(typeof(HeroSkinController))
                            as HeroSkinController);
            }
            return _HeroSkinController;
        }
        set
        {
            _HeroSkinController = value;
        }
    }
    
    [Inject]
    public virtual HeroSkinItemController HeroSkinItemController
    {
        get
        {
            if ((_HeroSkinItemController == null))
            {
                _HeroSkinItemController = (Container.CreateInstance(typeof(HeroSkinItemController))
                            as HeroSkinItemController);
            }
            return _HeroSkinItemController;
        }
        set
        {
            _HeroSkinItemController = value;
        }
    }
    
    /// <summary>
    /// Load the specified application.
    /// </summary>
    public override void Load()
    {
    }
    
    /// <summary>
    /// Loads the async.
    /// </summary>
    /// <returns>The async.</returns>
    public override System.Collections.IEnumerator LoadAsync()
    {
        yield return null;
        // Reading the property here triggers the lazy creation above when injection left the field
        // null.
        Container.RegisterController<HeroSkinController>(this.HeroSkinController);
        Container.RegisterController<HeroSkinItemController>(this.HeroSkinItemController);
        yield return null;
    }
}
