/*
 * Base view for one news item. On initialization it copies the inspector's _Master into the view
 * model. During Bind it links the ClickThisNews and LoadNews commands and the Master property to
 * virtual hooks, each unless its _Bind flag is off. ExecuteLoadNews and ExecuteClickThisNews send
 * commands with the view model as Sender.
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
public class NewsViewBase : ViewBase
{
    
    [SerializeField]
    [HideInInspector]
    [UFGroup("View Model Properties")]
    public MasterNews _Master;
    
    [HideInInspector]
    [SerializeField]
    [UFGroup("Master")]
    [UnityEngine.Serialization.FormerlySerializedAs("_MasteronlyWhenChanged")]
    protected bool _MasterOnlyWhenChanged;
    
    [UFToggleGroup("ClickThisNews")]
    [HideInInspector]
    public bool _BindClickThisNews = true;
    
    [UFToggleGroup("LoadNews")]
    [HideInInspector]
    public bool _BindLoadNews = true;
    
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
            return typeof(NewsViewModel);
        }
    }

    public NewsViewModel News
    {
        get
        {
            // This hard cast throws if the bound model is some other non-null type.
            return ((NewsViewModel)(ViewModelObject));
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
        NewsViewModel mydata = ((NewsViewModel)(model));
        // Even a null _Master is copied, which replaces any Master the model already held.
        mydata.Master = this._Master;
    }


    public override void Bind()
    {
        base.Bind();
        if ((_BindClickThisNews == true))
        {
            this.BindCommandExecuted<ClickThisNewsCommand>(News.ClickThisNews, ClickThisNewsExecuted);
        }
        if ((_BindLoadNews == true))
        {
            this.BindCommandExecuted<LoadNewsCommand>(News.LoadNews, LoadNewsExecuted);
        }
        if ((_BindMaster == true))
        {
            // _MasterOnlyWhenChanged is passed as the binding's only-when-changed option for
            // MasterChanged.
            this.BindProperty<MasterNews>(News.MasterProperty, MasterChanged, _MasterOnlyWhenChanged);
        }
    }


    public virtual void ClickThisNewsExecuted(ClickThisNewsCommand command)
    {
    }


    public virtual void LoadNewsExecuted(LoadNewsCommand command)
    {
    }


    public virtual void MasterChanged(MasterNews arg1)
    {
    }


    public virtual void ExecuteLoadNews()
    {
        // Unlike the view model's own ExecuteLoadNews, this sets Sender to the news view model.
        News.LoadNews.OnNext(new LoadNewsCommand() { Sender = News });
    }


    public virtual void ExecuteClickThisNews()
    {
        News.ClickThisNews.OnNext(new ClickThisNewsCommand() { Sender = News });
    }
}
