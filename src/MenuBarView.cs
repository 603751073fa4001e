/*
 * Shows and hides the footer menu through animator triggers and records the state in
 * _isToggleShowMenu. The bar's own visibility goes through its canvas group's alpha and raycast
 * blocking.
 */
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class MenuBarView : MenuBarViewBase
{
    private CanvasGroup _canvasGroup;
    
    public AnimatorHelper AnimatorHelper;
    public ButtonSound ButtonToggleMenu;
    /// <summary>
    /// True means the footer is shown, and it starts shown.
    /// </summary>
    private bool _isToggleShowMenu = true;
    
    public override void Bind()
    {
        base.Bind();
        _canvasGroup = GetComponent<CanvasGroup>();
        // The toggle button's own sound is disabled; ToggleFooterMenu plays a sound effect itself.
        ButtonToggleMenu.DisableSound = true;
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (_canvasGroup == null)
        {
            return;
        }
        _canvasGroup.alpha = arg1 ? 1 : 0;
        _canvasGroup.blocksRaycasts = arg1;
    }

    public override void IsOpenMenuChanged(bool arg1)
    {
        base.IsOpenMenuChanged(arg1);
    }

    public void ToggleFooterMenu()
    {
        // The method does nothing until Bind has found the canvas group.
        if (_canvasGroup == null) return;
        AnimatorHelper.Play(_isToggleShowMenu ? TriggerName.HIDE : TriggerName.SHOW);
        _isToggleShowMenu = !_isToggleShowMenu;
        AudioManager.Instance.PlaySoundEffectByKey("makimono_1_se", null);
    }

    public void ShowFooterMenu()
    {
        // The footer is shown only if it is currently hidden, so repeated calls replay nothing.
        if (!_isToggleShowMenu)
        {
            AnimatorHelper.Play(TriggerName.SHOW);
            _isToggleShowMenu = !_isToggleShowMenu;
            AudioManager.Instance.PlaySoundEffectByKey("makimono_1_se", null);
        }
    }
    public override void ToggleMenuExecuted(ToggleMenuCommand command)
    {
        base.ToggleMenuExecuted(command);
        _isToggleShowMenu = command.Argument;
        if (!command.Argument)
        {
            // A command sets the state without sound. Hiding jumps to the end of the hide
            // animation, so the footer is hidden at once, while showing animates.
            AnimatorHelper.PlayAtPercent(TriggerName.HIDE, 1f);
        }
        else
        {
            AnimatorHelper.Play(TriggerName.SHOW);
        }
    }
}
