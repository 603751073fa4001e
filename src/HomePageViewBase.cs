/*
 * Connects a HomePageViewModel to a view. Bind subscribes OnLoadHeroExecuted to the OnLoadHero
 * command and mirrors the HeroList collection as child views, each step gated by its _Bind flag.
 * HeroListCreateView builds a view for each collection item under _HeroListParent, and
 * HeroListAdded and HeroListRemoved receive those views. The Execute methods push new commands
 * with the model as Sender.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HomePageViewBase : ViewBase {
    /// <summary>
    /// Passed, together with _HeroListViewFirst, straight to BindToViewCollection as its last two
    /// arguments.
    /// </summary>
    [FormerlySerializedAs("_HeroListparent")]
    [SerializeField]
    [UFGroup("HeroList")]
    [HideInInspector]
    protected Transform _HeroListParent;
    [FormerlySerializedAs("_HeroListviewFirst")]
    [SerializeField]
    [UFGroup("HeroList")]
    [HideInInspector]
    protected bool _HeroListViewFirst;
    
    // Events
    [UFToggleGroup("OnLoadHero")]
    [HideInInspector]
    public bool _BindOnLoadHero = true;
    
    [UFToggleGroup("HeroList")]
    [HideInInspector]
    public bool _BindHeroList = true;
    
    public override string DefaultIdentifier {
        get { return base.DefaultIdentifier; }
        }
    
    public override Type ViewModelType {
        get { return typeof(HomePageViewModel) ; }
    }
    
    public HomePageViewModel HomePage
    {
        get { return ((HomePageViewModel)(base.ViewModelObject)); }
    }
    
    /// <summary>
    /// Only the base setup runs, since this view copies no inspector values into the model.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
        if (_BindOnLoadHero) {
            this.BindCommandExecuted(HomePage.OnLoadHero, OnLoadHeroExecuted);
        }


        if (_BindHeroList) {
            // The create, add and remove callbacks are registered together. Overriding
            // HeroListCreateView changes how each hero view is built.
            this.BindToViewCollection(HomePage.HeroList, HeroListCreateView, HeroListAdded, HeroListRemoved, _HeroListParent, _HeroListViewFirst);
        }


    }
    // Command Methods
    public virtual void OnLoadHeroExecuted(OnLoadHeroCommand command) {
    }
    
    // Create Methods
    public virtual ViewBase HeroListCreateView(ViewModel viewModel) {
        // Delegates to the base InstantiateView with the item's own view model.
        return base.InstantiateView(viewModel);
    }
    
    // Add Methods
    public virtual void HeroListAdded(ViewBase view) {
    }
    
    // Remove Methods
    public virtual void HeroListRemoved(ViewBase view) {
    }
    
    // Execute Methods
    public virtual void ExecuteOnHomeOpenMailbox() {
        HomePage.OnHomeOpenMailbox.OnNext(new OnHomeOpenMailboxCommand() {
            Sender = HomePage,
        });
    }
    
    public virtual void ExecuteOnLoadHero() {
        HomePage.OnLoadHero.OnNext(new OnLoadHeroCommand() {
            Sender = HomePage,
        });
    }
    
    public virtual void ExecuteOnHomeOpenGacha() {
        HomePage.OnHomeOpenGacha.OnNext(new OnHomeOpenGachaCommand() {
            Sender = HomePage,
        });
    }
}
