/*
 * Extends HeroIconController with animation handling for a HeroAnimationViewModel. Initialize lets
 * the parent set up first and then binds thirteen commands to handlers. Each handler takes the
 * view model from the command's Sender and, for commands that carry a value, its Argument, and
 * forwards both to a same-named virtual hook. Every hook is empty here, so a subclass override
 * decides what loading, pausing, skin changes, tinting and completion notices actually do.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class HeroAnimationControllerBase : HeroIconController
{
    
    public HeroAnimationControllerBase()
    {
        
    }
    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // The parent's Initialize runs before the cast, so its setup is done first. The cast then
        // throws InvalidCastException unless the view model is a HeroAnimationViewModel.
        base.Initialize(viewModel);
        this.InitializeHeroAnimation(((HeroAnimationViewModel)(viewModel)));
    }
    
    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Overrides the parent's CreateEmpty, so the framework builds a HeroAnimationViewModel
        // rather than whatever the parent would create.
        return new HeroAnimationViewModel(string.Empty);
    }
    
    public virtual void InitializeHeroAnimation(HeroAnimationViewModel viewModel)
    {
        // Each line sets one command's Action, so their order does not matter. A derived
        // InitializeHeroAnimation that calls base and then assigns its own handler replaces the
        // one set here.
        viewModel.OnChangeLayerRender.Action = this.OnChangeLayerRenderHandler;
        viewModel.OnPauseAnimation.Action = this.OnPauseAnimationHandler;
        viewModel.OnChangeAnimation.Action = this.OnChangeAnimationHandler;
        viewModel.OnLoadDefaultAnimation.Action = this.OnLoadDefaultAnimationHandler;
        viewModel.OnLoadMasterAnimation.Action = this.OnLoadMasterAnimationHandler;
        viewModel.OnChangeSkin.Action = this.OnChangeSkinHandler;
        viewModel.OnLoadAnimation.Action = this.OnLoadAnimationHandler;
        viewModel.OnTintColor.Action = this.OnTintColorHandler;
        viewModel.OnInitSkillIcon.Action = this.OnInitSkillIconHandler;
        viewModel.OnShowEffectSpecial.Action = this.OnShowEffectSpecialHandler;
        viewModel.OnAnimationComplete.Action = this.OnAnimationCompleteHandler;
        viewModel.OnLoadComplete.Action = this.OnLoadCompleteHandler;
        viewModel.OnUnloadAnimation.Action = this.OnUnloadAnimationHandler;
    }
    
    /// <summary>
    /// These four hooks take only the view model, matching the commands whose handlers forward no
    /// Argument.
    /// </summary>
    public virtual void OnInitSkillIcon(HeroAnimationViewModel viewModel)
    {
    }
    
    public virtual void OnShowEffectSpecial(HeroAnimationViewModel viewModel)
    {
    }
    
    public virtual void OnLoadComplete(HeroAnimationViewModel viewModel)
    {
    }
    
    public virtual void OnUnloadAnimation(HeroAnimationViewModel viewModel)
    {
    }
    
    public virtual void OnChangeLayerRenderHandler(OnChangeLayerRenderCommand command)
    {
        // Argument is the command's typed payload, here a SkeletonLayerOrder. It is passed on
        // unchanged alongside the view model.
        this.OnChangeLayerRender((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnPauseAnimationHandler(OnPauseAnimationCommand command)
    {
        this.OnPauseAnimation((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnChangeAnimationHandler(OnChangeAnimationCommand command)
    {
        this.OnChangeAnimation((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnLoadDefaultAnimationHandler(OnLoadDefaultAnimationCommand command)
    {
        this.OnLoadDefaultAnimation((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnLoadMasterAnimationHandler(OnLoadMasterAnimationCommand command)
    {
        this.OnLoadMasterAnimation((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnChangeSkinHandler(OnChangeSkinCommand command)
    {
        this.OnChangeSkin((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnLoadAnimationHandler(OnLoadAnimationCommand command)
    {
        this.OnLoadAnimation((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnTintColorHandler(OnTintColorCommand command)
    {
        this.OnTintColor((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnInitSkillIconHandler(OnInitSkillIconCommand command)
    {
        // Commands without a payload forward only the view model taken from Sender. A Sender of an
        // unexpected type becomes null through the as cast.
        this.OnInitSkillIcon((command.Sender as HeroAnimationViewModel));
    }
    
    public virtual void OnShowEffectSpecialHandler(OnShowEffectSpecialCommand command)
    {
        this.OnShowEffectSpecial((command.Sender as HeroAnimationViewModel));
    }
    
    public virtual void OnAnimationCompleteHandler(OnAnimationCompleteCommand command)
    {
        // The string Argument reaches OnAnimationComplete unchanged. Nothing here checks it for
        // null or empty text.
        this.OnAnimationComplete((command.Sender as HeroAnimationViewModel), command.Argument);
    }
    
    public virtual void OnLoadCompleteHandler(OnLoadCompleteCommand command)
    {
        this.OnLoadComplete((command.Sender as HeroAnimationViewModel));
    }
    
    public virtual void OnUnloadAnimationHandler(OnUnloadAnimationCommand command)
    {
        this.OnUnloadAnimation((command.Sender as HeroAnimationViewModel));
    }
    
    /// <summary>
    /// Typed hooks that receive each command's Argument. All are empty, so without an override the
    /// command is accepted and ignored.
    /// </summary>
    public virtual void OnChangeLayerRender(HeroAnimationViewModel viewModel, SkeletonLayerOrder arg)
    {
    }
    
    public virtual void OnPauseAnimation(HeroAnimationViewModel viewModel, bool arg)
    {
    }
    
    public virtual void OnChangeAnimation(HeroAnimationViewModel viewModel, string arg)
    {
    }
    
    /// <summary>
    /// The three load hooks each take a different source type (MasterHeroBase, MasterSkinAvatar,
    /// HeroBase). A caller executes whichever load command matches the data it holds.
    /// </summary>
    public virtual void OnLoadDefaultAnimation(HeroAnimationViewModel viewModel, MasterHeroBase arg)
    {
    }
    
    public virtual void OnLoadMasterAnimation(HeroAnimationViewModel viewModel, MasterSkinAvatar arg)
    {
    }
    
    public virtual void OnChangeSkin(HeroAnimationViewModel viewModel, string arg)
    {
    }
    
    public virtual void OnLoadAnimation(HeroAnimationViewModel viewModel, HeroBase arg)
    {
    }
    
    /// <summary>
    /// UnityEngine.Color is a struct, so the tint value arrives as a copy.
    /// </summary>
    public virtual void OnTintColor(HeroAnimationViewModel viewModel, Color arg)
    {
    }
    
    public virtual void OnAnimationComplete(HeroAnimationViewModel viewModel, string arg)
    {
    }
}
