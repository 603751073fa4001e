/*
 * Sends HeroIconViewModel commands from the view: each Execute method creates a new command with
 * Sender set to the current view model, sets Argument in the OnChangeLabel and UpdatePosition
 * overloads, and pushes it with OnNext on the matching stream. The HeroIcon property supplies the
 * target by casting ViewModelObject, so a HeroIconViewModel must be bound first. Initialization
 * and binding are left to the base view.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.Serialization;
public partial class HeroIconLevelUpViewBase : HeroIconView {
    #region Virtual Commands

    /// <summary>
    /// Parameterless forms leave Argument at its default; only OnChangeLabel and UpdatePosition
    /// also have typed overloads below.
    /// </summary>
    public virtual void ExecuteOnInitMasterHeroIcon() {
        HeroIcon.OnInitMasterHeroIcon.OnNext(new OnInitMasterHeroIconCommand() {
            Sender = HeroIcon
        });
    }

    public virtual void ExecuteOnChangeLabel() {
        HeroIcon.OnChangeLabel.OnNext(new OnChangeLabelCommand() {
            Sender = HeroIcon
        });
    }

    public virtual void ExecuteOnEffect() {
        HeroIcon.OnEffect.OnNext(new OnEffectCommand() {
            Sender = HeroIcon
        });
    }

    public virtual void ExecuteUpdatePosition() {
        HeroIcon.UpdatePosition.OnNext(new UpdatePositionCommand() {
            Sender = HeroIcon
        });
    }

    public virtual void ExecuteOnClickHeroIcon() {
        HeroIcon.OnClickHeroIcon.OnNext(new OnClickHeroIconCommand() {
            Sender = HeroIcon
        });
    }

    public virtual void ExecuteOnDoubleClick() {
        HeroIcon.OnDoubleClick.OnNext(new OnDoubleClickCommand() {
            Sender = HeroIcon
        });
    }

    public virtual void ExecuteOnInitHeroIcon() {
        HeroIcon.OnInitHeroIcon.OnNext(new OnInitHeroIconCommand() {
            Sender = HeroIcon
        });
    }

    /// <summary>
    /// The label status is stored on the command unchecked and unchanged, so whatever value the
    /// caller passes reaches the stream's subscribers.
    /// </summary>
    public virtual void ExecuteOnChangeLabel(HeroIconLabelStatus arg) {
        HeroIcon.OnChangeLabel.OnNext(new OnChangeLabelCommand() {
            Sender = HeroIcon
            , Argument = arg}
        );
    }

    /// <summary>
    /// Vector3 is a struct, so the command keeps its own copy of the position.
    /// </summary>
    public virtual void ExecuteUpdatePosition(Vector3 arg) {
        HeroIcon.UpdatePosition.OnNext(new UpdatePositionCommand() {
            Sender = HeroIcon
            , Argument = arg}
        );
    }

    #endregion
}
public partial class HeroIconLevelUpViewBase {
    #region Properties
    /// <summary>
    /// Cast on every read; a view model of another type throws InvalidCastException, and a null one
    /// makes the Execute methods throw NullReferenceException.
    /// </summary>
    public HeroIconViewModel HeroIcon {
        get {
            return (HeroIconViewModel)ViewModelObject;
        }
    }

    #endregion

    #region Initialize

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }

    #endregion

    #region Bind

    public override void Bind() {
        base.Bind();
    }

    #endregion
}
