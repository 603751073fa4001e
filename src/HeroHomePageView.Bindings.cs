/*
 * Forwards view-side requests to the bound HeroAnimationViewModel by publishing command objects on
 * its command streams. Each Execute method builds a new command with Sender set to the current
 * view model and, in the typed overloads, Argument set to the caller's value, then pushes it with
 * OnNext on the stream of the same name. HeroAnimation supplies the target by casting
 * ViewModelObject, so a HeroAnimationViewModel must be bound before any Execute method is called.
 * InitializeViewModel and Bind only defer to the base view.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.Serialization;
public partial class HeroHomePageViewBase : HeroAnimationView {
    #region Virtual Commands

    /// <summary>
    /// Parameterless overloads never set Argument, so the command carries its default; commands
    /// that take a value also have a typed overload further down that fills it.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender() {
        // Sender is read from HeroAnimation when the call runs, so it is whichever view model is
        // bound at that moment, not the one bound when the view was created.
        HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnPauseAnimation() {
        HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnChangeAnimation() {
        HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnLoadDefaultAnimation() {
        HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnLoadMasterAnimation() {
        HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnChangeSkin() {
        HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnLoadAnimation() {
        HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnTintColor() {
        HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand() {
            Sender = HeroAnimation
        });
    }

    /// <summary>
    /// OnInitSkillIcon, OnShowEffectSpecial, OnLoadComplete and OnUnloadAnimation have no typed
    /// overload here, so this view only sends them through these parameterless forms.
    /// </summary>
    public virtual void ExecuteOnInitSkillIcon() {
        HeroAnimation.OnInitSkillIcon.OnNext(new OnInitSkillIconCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnShowEffectSpecial() {
        HeroAnimation.OnShowEffectSpecial.OnNext(new OnShowEffectSpecialCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnAnimationComplete() {
        HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnLoadComplete() {
        HeroAnimation.OnLoadComplete.OnNext(new OnLoadCompleteCommand() {
            Sender = HeroAnimation
        });
    }

    public virtual void ExecuteOnUnloadAnimation() {
        HeroAnimation.OnUnloadAnimation.OnNext(new OnUnloadAnimationCommand() {
            Sender = HeroAnimation
        });
    }

    /// <summary>
    /// Typed overloads send on the same streams as the parameterless ones, differing only in
    /// Argument; no null check is made, so a null string, MasterHeroBase, MasterSkinAvatar or
    /// HeroBase is passed on as is.
    /// </summary>
    public virtual void ExecuteOnChangeLayerRender(SkeletonLayerOrder arg) {
        HeroAnimation.OnChangeLayerRender.OnNext(new OnChangeLayerRenderCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    public virtual void ExecuteOnPauseAnimation(bool arg) {
        HeroAnimation.OnPauseAnimation.OnNext(new OnPauseAnimationCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    public virtual void ExecuteOnChangeAnimation(string arg) {
        HeroAnimation.OnChangeAnimation.OnNext(new OnChangeAnimationCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    public virtual void ExecuteOnLoadDefaultAnimation(MasterHeroBase arg) {
        HeroAnimation.OnLoadDefaultAnimation.OnNext(new OnLoadDefaultAnimationCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    public virtual void ExecuteOnLoadMasterAnimation(MasterSkinAvatar arg) {
        HeroAnimation.OnLoadMasterAnimation.OnNext(new OnLoadMasterAnimationCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    public virtual void ExecuteOnChangeSkin(string arg) {
        HeroAnimation.OnChangeSkin.OnNext(new OnChangeSkinCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    public virtual void ExecuteOnLoadAnimation(HeroBase arg) {
        HeroAnimation.OnLoadAnimation.OnNext(new OnLoadAnimationCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    /// <summary>
    /// Color is a struct, so the command holds its own copy of arg, and later changes to the
    /// caller's variable do not reach it.
    /// </summary>
    public virtual void ExecuteOnTintColor(Color arg) {
        HeroAnimation.OnTintColor.OnNext(new OnTintColorCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    public virtual void ExecuteOnAnimationComplete(string arg) {
        HeroAnimation.OnAnimationComplete.OnNext(new OnAnimationCompleteCommand() {
            Sender = HeroAnimation
            , Argument = arg}
        );
    }

    #endregion
}
public partial class HeroHomePageViewBase {
    #region Properties
    /// <summary>
    /// Casts ViewModelObject on every read: another view model type throws InvalidCastException,
    /// and a null one makes each Execute method throw NullReferenceException when it reaches the
    /// command stream.
    /// </summary>
    public HeroAnimationViewModel HeroAnimation {
        get {
            return (HeroAnimationViewModel)ViewModelObject;
        }
    }

    #endregion

    #region Initialize

    /// <summary>
    /// Only calls the base; this class declares no serialized fields to copy, so subclasses
    /// override this to add their own setup.
    /// </summary>
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }

    #endregion

    #region Bind

    /// <summary>
    /// Adds no bindings of its own; an override should still call base.Bind() so the bindings
    /// inherited from HeroAnimationView are set up.
    /// </summary>
    public override void Bind() {
        base.Bind();
    }

    #endregion
}
