/*
 * Drives an equipment expand box: becoming visible fires the equipment page reload command, and
 * ruby string updates are mirrored into an optional text label.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

public class ExpandEquipBoxView : ExpandEquipBoxViewBase
{
	public TMPro.TextMeshProUGUI TextRuby;
    /// <summary>
    /// Reloads the expand page only when the view is being shown.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            ExecuteReloadPageExpandEquip();
        }
    }

    public override void RubyChanged(string arg1)
    {
        base.RubyChanged(arg1);
        // When no label is assigned in the scene the ruby value is not displayed, though the base
        // handler has already run.
        if (TextRuby != null)
        {
            TextRuby.text = arg1;
        }
    }
}
