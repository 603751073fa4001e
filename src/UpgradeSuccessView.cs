/*
 * Popup view that starts its sound effect when shown and stops it when hidden. On hide it runs the
 * static UpgradeSuccess.AfterClose callback a single time. The content, title and confirm handlers
 * are overridden as empty and skip the base call, so those changes have no effect in this view.
 */
using UnityEngine;
using uFrame.Attributes;
public class UpgradeSuccessView : UpgradeSuccessViewBase
{
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
    #region Event Handlers

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // When hidden, the sound keyed "clearquest_se" is stopped and the method returns before
        // the play call.
        if (!arg1)
        {
            AudioManager.Instance.StopSoundEffectByKey("clearquest_se");
            return;
        }
        AudioManager.Instance.PlaySoundEffectByKey("clearquest_se");
    }

    public override void HidePopUpExecuted(HidePopUpCommand command)
    {
        base.HidePopUpExecuted(command);
        // The base handling runs first, then the one-shot close callback.
        OnClosePopup();
    }

    /// <summary>
    /// The callback is cleared right after it runs, so a second close does not invoke it again
    /// until something sets it anew.
    /// </summary>
    private void OnClosePopup()
    {
        if (UpgradeSuccess.AfterClose != null)
        {
            UpgradeSuccess.AfterClose();
            UpgradeSuccess.AfterClose = null;
        }
    }

    /// <summary>
    /// Left empty without calling base, so content changes are ignored here.
    /// </summary>
    public override void ContentChanged(string arg1)
    {
    }

    public override void ConfirmUpgradeSuccessExecuted(ConfirmUpgradeSuccessCommand command)
    {
    }


    /// <summary>
    /// Left empty without calling base, so title changes are ignored here.
    /// </summary>
    public override void TitleChanged(string arg1)
    {
    }


    #endregion

    #region Aggregated Events


    #endregion

    #region Commands



    #endregion

}
