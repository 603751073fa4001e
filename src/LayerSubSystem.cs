/*
 * Loads the layer subsystem into the uFrame container. Each controller property builds its
 * controller through Container.CreateInstance on first read, unless a value has already been set.
 * LayerManager likewise creates its view model under the id "LayerManager". LoadAsync runs as an
 * enumerator: it reads the properties in a fixed order, registers two controllers per resumption,
 * and registers the LayerManager view model last. Load adds nothing, and the concrete loader only
 * calls it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
public class LayerSubSystemLoaderBase : SystemLoader
{

    /// <summary>
    /// Each field stays null until its property's setter or first getter call fills it.
    /// </summary>
    private LayerManagerViewModel _LayerManager;
    private WaitingPopupSystemController _WaitingPopupSystemController;
    private InputPopupSystemController _InputPopupSystemController;
    private ConfirmPopupSystemController _ConfirmPopupSystemController;
    private PopupSystemController _PopupSystemController;
    private LayerController _LayerController;
    private AlertPopupSystemController _AlertPopupSystemController;
    private RetryPopupSystemController _RetryPopupSystemController;
    private LayerManagerController _LayerManagerController;
    private LoadingPopupSystemController _LoadingPopupSystemController;

    /// <summary>
    /// There is no setter, so this field is filled only by the getter's lazy CreateViewModel call,
    /// using the same id as the Inject attribute.
    /// </summary>
    [Inject("LayerManager")]
    public virtual LayerManagerViewModel LayerManager
    {
        get
        {
            if (_LayerManager == null)
            {
                _LayerManager = this.CreateViewModel<LayerManagerViewModel>("LayerManager");
            }
            return _LayerManager;
        }
    }

    /// <summary>
    /// The setter lets a supplied instance win. Otherwise the first read creates one and later
    /// reads reuse it. Every controller property below repeats this pattern.
    /// </summary>
    [Inject]
    public virtual WaitingPopupSystemController WaitingPopupSystemController
    {
        get
        {
            if (_WaitingPopupSystemController == null)
            {
                // The as-cast gives null if CreateInstance returns another type, and since the
                // field stays null, the next read tries again.
                _WaitingPopupSystemController = Container.CreateInstance(typeof(WaitingPopupSystemController)) as WaitingPopupSystemController;
            }
            return _WaitingPopupSystemController;
        }
        set
        {
            _WaitingPopupSystemController = value;
        }
    }

    [Inject]
    public virtual InputPopupSystemController InputPopupSystemController
    {
        get
        {
            if (_InputPopupSystemController == null)
            {
                _InputPopupSystemController = Container.CreateInstance(typeof(InputPopupSystemController)) as InputPopupSystemController;
            }
            return _InputPopupSystemController;
        }
        set
        {
            _InputPopupSystemController = value;
        }
    }

    [Inject]
    public virtual ConfirmPopupSystemController ConfirmPopupSystemController
    {
        get
        {
            if (_ConfirmPopupSystemController == null)
            {
                _ConfirmPopupSystemController = Container.CreateInstance(typeof(ConfirmPopupSystemController)) as ConfirmPopupSystemController;
            }
            return _ConfirmPopupSystemController;
        }
        set
        {
            _ConfirmPopupSystemController = value;
        }
    }

    [Inject]
    public virtual PopupSystemController PopupSystemController
    {
        get
        {
            if (_PopupSystemController == null)
            {
                _PopupSystemController = Container.CreateInstance(typeof(PopupSystemController)) as PopupSystemController;
            }
            return _PopupSystemController;
        }
        set
        {
            _PopupSystemController = value;
        }
    }

    [Inject]
    public virtual LayerController LayerController
    {
        get
        {
            if (_LayerController == null)
            {
                _LayerController = Container.CreateInstance(typeof(LayerController)) as LayerController;
            }
            return _LayerController;
        }
        set
        {
            _LayerController = value;
        }
    }

    [Inject]
    public virtual AlertPopupSystemController AlertPopupSystemController
    {
        get
        {
            if (_AlertPopupSystemController == null)
            {
                _AlertPopupSystemController = Container.CreateInstance(typeof(AlertPopupSystemController)) as AlertPopupSystemController;
            }
            return _AlertPopupSystemController;
        }
        set
        {
            _AlertPopupSystemController = value;
        }
    }

    [Inject]
    public virtual RetryPopupSystemController RetryPopupSystemController
    {
        get
        {
            if (_RetryPopupSystemController == null)
            {
                _RetryPopupSystemController = Container.CreateInstance(typeof(RetryPopupSystemController)) as RetryPopupSystemController;
            }
            return _RetryPopupSystemController;
        }
        set
        {
            _RetryPopupSystemController = value;
        }
    }

    [Inject]
    public virtual LayerManagerController LayerManagerController
    {
        get
        {
            if (_LayerManagerController == null)
            {
                _LayerManagerController = Container.CreateInstance(typeof(LayerManagerController)) as LayerManagerController;
            }
            return _LayerManagerController;
        }
        set
        {
            _LayerManagerController = value;
        }
    }

    [Inject]
    public virtual LoadingPopupSystemController LoadingPopupSystemController
    {
        get
        {
            if (_LoadingPopupSystemController == null)
            {
                _LoadingPopupSystemController = Container.CreateInstance(typeof(LoadingPopupSystemController)) as LoadingPopupSystemController;
            }
            return _LoadingPopupSystemController;
        }
        set
        {
            _LoadingPopupSystemController = value;
        }
    }



    /// <summary>
    /// Registration happens only in LoadAsync, so this synchronous entry does nothing.
    /// </summary>
    public override void Load()
    {
    }

    /// <summary>
    /// Reading each property triggers its lazy creation, so controllers are built and registered in
    /// this order: Waiting, Input, Confirm, Popup, Layer, Alert, Retry, LayerManager, Loading.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
        // Nothing is registered until the enumerator has been resumed once.
        yield return null;
        Container.RegisterController(WaitingPopupSystemController);
        Container.RegisterController(InputPopupSystemController);
        yield return null;
        Container.RegisterController(ConfirmPopupSystemController);
        Container.RegisterController(PopupSystemController);
        yield return null;
        Container.RegisterController(LayerController);
        Container.RegisterController(AlertPopupSystemController);
        yield return null;
        Container.RegisterController(RetryPopupSystemController);
        Container.RegisterController(LayerManagerController);
        yield return null;
        Container.RegisterController(LoadingPopupSystemController);
        // The view model is registered after every controller, under the id its Inject attribute
        // uses.
        Container.RegisterViewModel(LayerManager,"LayerManager");
    }





}
/// <summary>
/// Concrete loader: it inherits LoadAsync unchanged, and its Load only defers to the empty base
/// Load.
/// </summary>
public class LayerSubSystemLoader : LayerSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
