/*
 * Binds the hero ranking screen to HeroRankingScreenViewModel, which carries no copied properties,
 * only commands and two collections of view models. Bind reacts to LoadArena and LoadRaid
 * executions through virtual handlers. It also mirrors HeroIcons and HeroAnims as child views,
 * creating one view per item under the configured parent transform. The Execute methods push
 * LoadRaid, LoadArena and SwitchRanking commands into the view model with the model as sender. No
 * executed handler is bound for SwitchRanking here.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

public class HeroRankingScreenViewBase : uFrame.MVVM.Views.ViewBase {

    /// <summary>
    /// Transform under which views for HeroIcons items are placed. The viewFirst flag beside it is
    /// passed unchanged to BindToViewCollection.
    /// </summary>
    [UFGroup("HeroIcons")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroIconsparent")]
	protected Transform _HeroIconsParent;
	
	[UFGroup("HeroIcons")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroIconsviewFirst")]
	protected bool _HeroIconsViewFirst;
	
	[UFGroup("HeroAnims")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroAnimsparent")]
	protected Transform _HeroAnimsParent;
	
	[UFGroup("HeroAnims")]
	[SerializeField]
    [HideInInspector]
    [FormerlySerializedAs("_HeroAnimsviewFirst")]
	protected bool _HeroAnimsViewFirst;
	
    /// <summary>
    /// Gates the subscription to the LoadArena command. The other three toggles gate the remaining
    /// bindings in Bind the same way.
    /// </summary>
    [UFToggleGroup("LoadArena")]
	[HideInInspector]
	public bool _BindLoadArena = true;
	
	[UFToggleGroup("HeroIcons")]
	[HideInInspector]
	public bool _BindHeroIcons = true;
	
	[UFToggleGroup("HeroAnims")]
	[HideInInspector]
	public bool _BindHeroAnims = true;
	
	[UFToggleGroup("LoadRaid")]
	[HideInInspector]
	public bool _BindLoadRaid = true;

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
            return typeof(HeroRankingScreenViewModel);
        }
    }
    
    public HeroRankingScreenViewModel HeroRankingScreen
    {
        get
        {
            return (HeroRankingScreenViewModel)ViewModelObject;
        }
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        // Only base initialization runs, because the screen has no serialized property values to
        // copy into its model.
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// Binds the view model's commands and collections to this view.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        
        if (this._BindLoadArena)
        {
            this.BindCommandExecuted(HeroRankingScreen.LoadArena, LoadArenaExecuted);
        }
        
        if (this._BindHeroIcons)
        {
            // Views for new items are made by HeroIconsCreateView, then HeroIconsAdded and
            // HeroIconsRemoved are handed the views as items come and go.
            this.BindToViewCollection<HeroRankingIconViewModel>(HeroRankingScreen.HeroIcons, this.HeroIconsCreateView, this.HeroIconsAdded, this.HeroIconsRemoved, this._HeroIconsParent, this._HeroIconsViewFirst);
        }
        
        if (this._BindHeroAnims)
        {
            this.BindToViewCollection<HeroRankingAnimViewModel>(HeroRankingScreen.HeroAnims, this.HeroAnimsCreateView, this.HeroAnimsAdded, this.HeroAnimsRemoved, this._HeroAnimsParent, this._HeroAnimsViewFirst);
        }
        
        if (this._BindLoadRaid)
        {
            this.BindCommandExecuted(HeroRankingScreen.LoadRaid, LoadRaidExecuted);
        }
        
    }
    
    #region Virtual Property Setters
    #endregion
    
    #region Virtual Execute Commands
    /// <summary>
    /// Called when the bound LoadArena command executes; it does nothing unless overridden.
    /// </summary>
    public virtual void LoadArenaExecuted(LoadArenaCommand command)
    {
    }
    
    /// <summary>
    /// By default instantiates a view for the given item view model; override it to change how each
    /// item's view is made.
    /// </summary>
    public virtual ViewBase HeroIconsCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void HeroIconsAdded(ViewBase view)
    {
    }
    
    public virtual void HeroIconsRemoved(ViewBase view)
    {
    }
    
    public virtual ViewBase HeroAnimsCreateView(ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }
    
    public virtual void HeroAnimsAdded(ViewBase view)
    {
    }
    
    public virtual void HeroAnimsRemoved(ViewBase view)
    {
    }
    
    public virtual void LoadRaidExecuted(LoadRaidCommand command)
    {
    }
    
    /// <summary>
    /// Creates a new command on every call, with the screen view model as Sender, and pushes it
    /// with OnNext.
    /// </summary>
    public virtual void ExecuteLoadRaid()
    {
        HeroRankingScreen.LoadRaid.OnNext(new LoadRaidCommand(){ Sender = HeroRankingScreen});
    }
    
    public virtual void ExecuteLoadArena()
    {
        HeroRankingScreen.LoadArena.OnNext(new LoadArenaCommand(){ Sender = HeroRankingScreen});
    }
    
    public virtual void ExecuteSwitchRanking()
    {
        HeroRankingScreen.SwitchRanking.OnNext(new SwitchRankingCommand(){ Sender = HeroRankingScreen});
    }
    #endregion
}
