/*
 * Drives a story-menu popup view. When shown, it loads the menu and registers a default close
 * callback. When a chapter becomes current, it fills the title and description and swaps the
 * background sprite, unloading the previous one; when hidden, it releases the sprite.
 * _idBackground and _idBackgroundRef track the single sprite it holds, with zero meaning none.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;

public class SenarioStoryMenuView : SenarioStoryMenuViewBase
{
    [SerializeField]
    public TMPro.TextMeshProUGUI TmpTitle;

    [SerializeField]
    public TMPro.TextMeshProUGUI TmpDescription;

    [SerializeField]
    public Image ImgBackground;

    /// <summary>
    /// Asset id of the loaded background sprite; 0 means no sprite is held.
    /// </summary>
    private long _idBackground;
    /// <summary>
    /// Reference returned by LoadSpriteWithReference and passed back to UnloadSprite with the id.
    /// </summary>
    private long _idBackgroundRef;

#region Event Handlers
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActiveByCanvas(gameObject, arg1);

        if (arg1 == true)
        {
            ExecuteLoadSenarioMenu();

            // Assigned only when the callback is still null, so one already set elsewhere is kept.
            if (SenarioStoryMenu.onCloseAction == null)
            {
                SenarioStoryMenu.onCloseAction = new System.Action(Service<DocumentaryService>.Instance.OnDataDocumentaryChange);
            }
        }
        else
        {
            if (_idBackground != 0) AssetManager.Instance.UnloadSprite(_idBackground, _idBackgroundRef);
            // Resetting to 0 makes the next chapter change reload the sprite even if its id
            // matches the old one.
            _idBackground = 0;
        }
    }

    public override void CurrentChapterChanged(ChapterViewModel arg1)
    {
        base.CurrentChapterChanged(arg1);
        
        if(arg1 != null)
        {
            Utilities.SetText(TmpTitle, arg1.Documentary.Name);
            Utilities.SetText(TmpDescription, arg1.Documentary.Description);

            // An unchanged id skips the reload; two chapters sharing background 5 keep the sprite
            // already loaded.
            if(_idBackground != arg1.Documentary.Background)
            {
                if (_idBackground != 0) AssetManager.Instance.UnloadSprite(_idBackground, _idBackgroundRef);
                _idBackground = arg1.Documentary.Background;
                _idBackgroundRef = AssetManager.Instance.LoadSpriteWithReference(_idBackground, spr =>
                {
                    if (spr != null)
                    {
                        SetImage(ImgBackground, spr);
                        ImgBackground.color = Color.white;
                    }
                    else
                    {
                        // A failed load leaves the image fully transparent rather than showing a
                        // stale sprite.
                        ImgBackground.color = new Color(0, 0, 0, 0);
                    }
                });
            } 
        }
    }

    public override void ChaptersRemoved(ViewBase view)
    {
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }

    public override void BeforeClose()
    {
        base.BeforeClose();
        SenarioStoryMenu.onCloseAction?.Invoke();
    }

    public void Close()
    {
        Publish(new ClosePopupCommand()
        {
            ContentType = typeof(SenarioStoryMenuViewModel)
        });
    }

#endregion
}
