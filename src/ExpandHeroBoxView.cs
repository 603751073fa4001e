/*
 * Hero counterpart of the equipment expand box: showing the view fires the hero page reload
 * command, and each ruby value is written to a text label after the base handler runs, when a
 * label is assigned.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

public class ExpandHeroBoxView : ExpandHeroBoxViewBase
{
	public TMPro.TextMeshProUGUI TextRuby;
    /// <summary>
    /// Runs the reload only when the view is being shown.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            ExecuteReloadPageExpandHero();
        }
    }

    public override void RubyChanged(string arg1)
    {
        base.RubyChanged(arg1);
        if (TextRuby != null)
        {
            TextRuby.text = arg1;
        }
    }
}
