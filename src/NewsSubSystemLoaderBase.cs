/*
 * Registers the news subsystem's four controllers with the container. Each controller property is
 * injectable. If nothing was injected, it creates its instance through the container on first read
 * and returns that same instance afterwards. LoadAsync reads the properties and registers the
 * controllers in two pairs, yielding before, between and after the pairs. Load does nothing.
 */
using System.Collections.Generic;
using System.Collections;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine;

public class NewsSubSystemLoaderBase : SystemLoader
{
	private NewsMenuController _NewsMenuController;
	private NewsController _NewsController;
	private PageController _PageController;
	private HelpMenuController _HelpMenuController;
	
	public NewsSubSystemLoaderBase()
	{
	}
	
	[Inject]
    public virtual NewsMenuController NewsMenuController
    {
        get
        {
            // Lazy creation means a read before injection still yields a controller; an injected
            // value later replaces it through the setter.
            if (_NewsMenuController == null) {
			    _NewsMenuController = Container.CreateInstance(typeof (NewsMenuController)) as NewsMenuController;
              }
            return _NewsMenuController;
        }
        set
        {
			_NewsMenuController = value;
        }
    }
	
	[Inject]
    public virtual NewsController NewsController
    {
        get
        {
            // Same lazy pattern: the instance is created once and kept in the field.
            if (_NewsController == null) {
			    _NewsController = Container.CreateInstance(typeof (NewsController)) as NewsController;
              }
            return _NewsController;
        }
        set
        {
			_NewsController = value;
        }
    }
	
	[Inject]
    public virtual PageController PageController
    {
        get
        {
            if (_PageController == null) {
			    _PageController = Container.CreateInstance(typeof (PageController)) as PageController;
              }
            return _PageController;
        }
        set
        {
			_PageController = value;
        }
    }
	
	[Inject]
    public virtual HelpMenuController HelpMenuController
    {
        get
        {
            if (_HelpMenuController == null) {
			    _HelpMenuController = Container.CreateInstance(typeof (HelpMenuController)) as HelpMenuController;
              }
            return _HelpMenuController;
        }
        set
        {
			_HelpMenuController = value;
        }
    }

    public override void Load()
    {

    }

    public override IEnumerator LoadAsync()
    {
    	// Each yield splits registration into steps that the caller resumes one at a time.
    	yield return null;
        // Reading the property here creates the controller if none was injected.
        Container.RegisterController<NewsMenuController>(NewsMenuController);
        Container.RegisterController<NewsController>(NewsController);
        yield return null;
        Container.RegisterController<PageController>(PageController);
        Container.RegisterController<HelpMenuController>(HelpMenuController);
        yield return null;
    }
}
