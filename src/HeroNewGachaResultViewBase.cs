/*
 * Adds, on top of the inherited HeroAnimationView, one binding for the OnShowEffectSpecial command
 * and a set of methods that send animation commands to the view model. Each Execute method builds
 * a command with the view model as Sender and pushes it through OnNext. The overloads that take an
 * argument also set Argument, while the parameterless forms leave it unset. Bind and every Execute
 * method read HeroAnimation, so a HeroAnimationViewModel must be attached first.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using uFrame.Kernel;
using TMPro;
using uFrame.MVVM.Views;
using UnityEngine.Serialization;
using uFrame.Attributes;


public class HeroNewGachaResultViewBase : HeroAnimationView {
    
    /// <summary>
    /// Clearing it skips the only binding this class adds, so OnShowEffectSpecialExecuted is then
    /// never called through this class.
    /// </summary>
    [uFrame.MVVM.Attributes.UFToggleGroup("OnShowEffectSpecial")]
    [UnityEngine.HideInInspector()]
    public bool _BindOnShowEffectSpecial = true;
    
    /// <summary>
    /// Direct cast of the attached view model; it throws if the model is another type and returns
    /// null when none is attached.
    /// </summary>
    public HeroAnimationViewModel HeroAnimation {
        get {
            return ((HeroAnimationViewModel)(this.ViewModelObject));
        }
    }
    
    /// <summary>
    /// Adds nothing to the inherited seeding and only defers to the base.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    /// <summary>
    /// The base binds first, then this class subscribes OnShowEffectSpecialExecuted so it runs each
    /// time that command is executed.
    /// </summary>
    public override void Bind() {
        base.Bind();
        if (this._BindOnShowEffectSpecial) {
            uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.HeroAnimation.OnShowEffectSpecial, this.OnShowEffectSpecialExecuted);
        }
    }
    
    /// <summary>
    /// Empty hook for a subclass; it receives the executed command, including its Sender.
    /// </summary>
    public virtual void OnShowEffectSpecialExecuted(OnShowEffectSpecialCommand command) {
    }
    
    /// <summary>
    /// Parameterless forms leave Argument at its default value, so a handler that reads Argument
    /// gets that default rather than a chosen value.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender() {
        this.HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnPauseAnimation() {
        this.HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnChangeAnimation() {
        this.HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnLoadDefaultAnimation() {
        this.HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnLoadMasterAnimation() {
        this.HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnChangeSkin() {
        this.HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnLoadAnimation() {
        this.HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnTintColor() {
        this.HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand() {
                    Sender = this.HeroAnimation});
    }
    
    /// <summary>
    /// OnInitSkillIcon, OnShowEffectSpecial, OnLoadComplete and OnUnloadAnimation have only a
    /// parameterless form here, so nothing in this class sets an argument for them.
    /// </summary>
    public virtual void ExecuteOnInitSkillIcon() {
        this.HeroAnimation.OnInitSkillIcon.OnNext(new OnInitSkillIconCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnShowEffectSpecial() {
        this.HeroAnimation.OnShowEffectSpecial.OnNext(new OnShowEffectSpecialCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnAnimationComplete() {
        this.HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnLoadComplete() {
        this.HeroAnimation.OnLoadComplete.OnNext(new OnLoadCompleteCommand() {
                    Sender = this.HeroAnimation});
    }
    
    public virtual void ExecuteOnUnloadAnimation() {
        this.HeroAnimation.OnUnloadAnimation.OnNext(new OnUnloadAnimationCommand() {
                    Sender = this.HeroAnimation});
    }
    
    /// <summary>
    /// Overloads with a parameter copy it into Argument so the handler receives it. For example,
    /// ExecuteOnChangeAnimation with a name sends a command whose Argument is that same name.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender(SkeletonLayerOrder arg) {
        this.HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    public virtual void ExecuteOnPauseAnimation(bool arg) {
        this.HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    public virtual void ExecuteOnChangeAnimation(string arg) {
        this.HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    public virtual void ExecuteOnLoadDefaultAnimation(MasterHeroBase arg) {
        this.HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    public virtual void ExecuteOnLoadMasterAnimation(MasterSkinAvatar arg) {
        this.HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    public virtual void ExecuteOnChangeSkin(string arg) {
        this.HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    public virtual void ExecuteOnLoadAnimation(HeroBase arg) {
        this.HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    /// <summary>
    /// The color value is copied into the command as is.
    /// </summary>
    public virtual void ExecuteOnTintColor(UnityEngine.Color arg) {
        this.HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
    
    public virtual void ExecuteOnAnimationComplete(string arg) {
        this.HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand() {
                    Sender = this.HeroAnimation,
                    Argument = arg});
    }
}
