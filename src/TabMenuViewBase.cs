/*
 * Renders a TabMenuViewModel's Tabs collection as child views, one per ButtonToggleViewModel, and
 * lets the view drive the menu through its OpenTab and ResetTab commands. Bind sets up the
 * collection only if _BindTabs is true, and the Added and Removed hooks are left empty for
 * subclasses. Commands flow one way, from the view into the model's command streams.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
#pragma warning disable
using System;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using UnityEngine;
using UnityEngine.Serialization;


public partial class TabMenuViewBase : uFrame.MVVM.Views.ViewBase
{
    [SerializeField]
    [HideInInspector]
    [UFGroup("Tabs")]
    [FormerlySerializedAs("_Tabsparent")]
    protected Transform _TabsParent;

    [UFGroup("Tabs")]
    [HideInInspector]
    [SerializeField]
    [FormerlySerializedAs("_TabsviewFirst")]
    protected Boolean _TabsViewFirst;
    
    [UFToggleGroup("Tabs")]
    [HideInInspector]
    public bool _BindTabs = true;
    

    public override string DefaultIdentifier
    {
        get
        {
            return base.DefaultIdentifier;
        }
    }
    
    public override System.Type ViewModelType
    {
        get
        {
            return typeof(TabMenuViewModel);
        }
    }
    
    public TabMenuViewModel TabMenu
    {
        get
        {
            return ((TabMenuViewModel)(ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Binds the view model to the view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        if ((this._BindTabs == true))
        {
            // _TabsParent and _TabsViewFirst come straight from the inspector, and TabsCreateView
            // supplies each tab's view.
            this.BindToViewCollection<ButtonToggleViewModel>(this.TabMenu.Tabs, this.TabsCreateView, this.TabsAdded, this.TabsRemoved, this._TabsParent, this._TabsViewFirst);
        }
    }
    
    public virtual uFrame.MVVM.Views.ViewBase TabsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void TabsAdded(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    public virtual void TabsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
    }
    
    /// <summary>
    /// Argument-less overload: the OpenTabCommand carries only the Sender and leaves Argument
    /// unset, so no specific tab travels with it.
    /// </summary>
    public virtual void ExecuteOpenTab()
    {
        this.TabMenu.OpenTab.OnNext(new OpenTabCommand()
        {
            Sender = this.TabMenu
        });
    }
    
    public virtual void ExecuteResetTab()
    {
        this.TabMenu.ResetTab.OnNext(new ResetTabCommand()
        {
            Sender = this.TabMenu
        });
    }
    
    /// <summary>
    /// Overload that names the tab: arg becomes the command's Argument, for example one of the
    /// entries in Tabs.
    /// </summary>
    public virtual void ExecuteOpenTab(ButtonToggleViewModel arg)
    {
        this.TabMenu.OpenTab.OnNext(new OpenTabCommand()
        {
            Sender = this.TabMenu, 
            Argument = arg
        });
    }
}
