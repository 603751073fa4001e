/*
 * Shows a general message popup's title and content, and sets the content alignment. When the
 * popup becomes hidden, it runs PopupSystem's AfterClose callback if one is set.
 */
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class PopupSystemView : PopupSystemViewBase
{
    public Text _TextContent;
    public Text _TextTitle;

    #region Content
    public override void ContentChanged(string arg1)
    {
        // Empty strings are still written, so an earlier message is cleared.
        SetTextAllowEmpty(_TextContent, arg1);
    }
    #endregion

    public override void TextAlignChanged(TextAlign arg1)
    {
        base.TextAlignChanged(arg1);
        if (_TextContent == null)
        {
            return;
        }

        // Maps each TextAlign value to the middle row of the text anchor. A value not covered here
        // leaves the alignment unchanged.
        switch (arg1)
        {
            case TextAlign.Left:
                _TextContent.alignment = TextAnchor.MiddleLeft;
                break;
            case TextAlign.Mid:
                _TextContent.alignment = TextAnchor.MiddleCenter;
                break;
            case TextAlign.Right:
                _TextContent.alignment = TextAnchor.MiddleRight;
                break;
        }
    }

    #region Title
    public override void TitleChanged(string arg1)
    {
        SetTextAllowEmpty(_TextTitle, arg1);
    }
    #endregion

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // AfterClose runs only on hiding, after the base visibility handling, and is skipped when
        // null.
        if (!arg1)
        {
            if (PopupSystem.AfterClose != null)
            {
                PopupSystem.AfterClose();
            }
        }
    }
}
