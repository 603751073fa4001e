/*
 * Connects a help menu view model to its view. On initialization it seeds the model's Current from
 * a view assigned in the inspector. Bind then wires Current changes, the Pages collection and the
 * LoadHelpMenu command to virtual hooks that subclasses override. Each wiring can be turned off
 * through its _Bind flag. ExecuteLoadHelpMenu pushes a command through the model's signal, and the
 * LoadHelpMenu binding forwards it to LoadHelpMenuExecuted.
 */
using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;

using System;
public class HelpMenuViewBase : ViewBase
{
    
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("View Model Properties")]
    public ViewBase _Current;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("Current")]
    [UnityEngine.Serialization.FormerlySerializedAs("_CurrentonlyWhenChanged")]
    protected bool _CurrentOnlyWhenChanged;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("Pages")]
    [UnityEngine.Serialization.FormerlySerializedAs("_Pagesparent")]
    protected Transform _PagesParent;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("Pages")]
    [UnityEngine.Serialization.FormerlySerializedAs("_PagesviewFirst")]
    protected bool _PagesViewFirst;
    
    [UFToggleGroup("Current")]
    [HideInInspector]
    public bool _BindCurrent = true;
    
    [UFToggleGroup("Pages")]
    [HideInInspector]
    public bool _BindPages = true;
    
    [UFToggleGroup("LoadHelpMenu")]
    [HideInInspector]
    public bool _BindLoadHelpMenu = true;


    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }

    public override Type ViewModelType
    {
        get
        {
            return typeof(HelpMenuViewModel);
        }
    }

    public HelpMenuViewModel HelpMenu
    {
        get
        {
            // This is a hard cast, so it throws if the bound model is some other non-null type.
            return ((HelpMenuViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        HelpMenuViewModel mydata = ((HelpMenuViewModel)(model));
        // A null _Current leaves Current null. Otherwise the view's model is fetched and cast with
        // as, so a model that is not a PageViewModel also gives null.
        mydata.Current = _Current == null ? null : ViewService.FetchViewModel(this._Current) as PageViewModel;
    }


    public override void Bind()
    {
        base.Bind();
        if ((_BindCurrent == true))
        {
            this.BindProperty<PageViewModel>(HelpMenu.CurrentProperty, CurrentChanged, _CurrentOnlyWhenChanged);
        }
        if ((_BindPages == true))
        {
            // Each PageViewModel in Pages gets a view from PagesCreateView under _PagesParent.
            // PagesAdded and PagesRemoved are the hooks for views being added and removed.
            this.BindToViewCollection<PageViewModel>(HelpMenu.Pages, PagesCreateView, PagesAdded, PagesRemoved, _PagesParent, _PagesViewFirst);
        }
        if ((_BindLoadHelpMenu == true))
        {
            this.BindCommandExecuted<LoadHelpMenuCommand>(HelpMenu.LoadHelpMenu, LoadHelpMenuExecuted);
        }
    }


    public virtual void CurrentChanged(PageViewModel arg1)
    {
    }
    
    /// <summary>
    /// Creates an instance of a view
    /// </summary>
    /// <param name="viewModel">The viewmodel to use when initializing the view</param>
    /// <returns>The instance of the view</returns>
    public virtual ViewBase PagesCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }
    
    /// <summary>
    /// Called when a view is added to the presenter.
    /// </summary>
    /// <param name="view">The view to be added.</param>
    public virtual void PagesAdded(ViewBase view)
    {
    }
    
    public virtual void PagesRemoved(ViewBase view)
    {
    }


    public virtual void LoadHelpMenuExecuted(LoadHelpMenuCommand command)
    {
    }


    public virtual void ExecuteLoadHelpMenu()
    {
        // The help menu model is set as Sender, so handlers can tell which menu asked for the
        // load.
        HelpMenu.LoadHelpMenu.OnNext(new LoadHelpMenuCommand() { Sender = HelpMenu });
    }
}
