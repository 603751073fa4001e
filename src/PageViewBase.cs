/*
 * Base view for one help page. On initialization it copies the inspector's _Master into the page
 * view model. During Bind it links ClickThisPage and the Master property to virtual hooks unless
 * their _Bind flags are off. ExecuteClickThisPage sends the click with the view model as Sender.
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
public class PageViewBase : ViewBase
{
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public MasterPage _Master;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("Master")]
    [UnityEngine.Serialization.FormerlySerializedAs("_MasteronlyWhenChanged")]
    protected bool _MasterOnlyWhenChanged;
    
    [UFToggleGroup("ClickThisPage")]
    [HideInInspector]
    public bool _BindClickThisPage = true;
    
    [UFToggleGroup("Master")]
    [HideInInspector]
    public bool _BindMaster = true;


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
            return typeof(PageViewModel);
        }
    }

    public PageViewModel Page
    {
        get
        {
            // This hard cast throws if the bound model is some other non-null type.
            return ((PageViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        PageViewModel mydata = ((PageViewModel)(model));
        // Even a null _Master is copied and replaces the model's Master. HelpMenuView opens no
        // detail for a current page whose Master is null.
        mydata.Master = this._Master;
    }


    public override void Bind()
    {
        base.Bind();
        if ((_BindClickThisPage == true))
        {
            this.BindCommandExecuted<ClickThisPageCommand>(Page.ClickThisPage, ClickThisPageExecuted);
        }
        if ((_BindMaster == true))
        {
            // _MasterOnlyWhenChanged is passed as the binding's only-when-changed option for
            // MasterChanged.
            this.BindProperty<MasterPage>(Page.MasterProperty, MasterChanged, _MasterOnlyWhenChanged);
        }
    }


    public virtual void ClickThisPageExecuted(ClickThisPageCommand command)
    {
    }


    public virtual void MasterChanged(MasterPage arg1)
    {
    }


    public virtual void ExecuteClickThisPage()
    {
        // Unlike the view model's own ExecuteClickThisPage, this sets Sender to the page view
        // model.
        Page.ClickThisPage.OnNext(new ClickThisPageCommand() { Sender = Page });
    }
}
