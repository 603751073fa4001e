/*
 * Swaps an Image between two sprites by the view model's Visible flag. The image is looked up
 * during Bind, and each visibility change sets the active or the inactive sprite.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class DotView : DotViewBase
{
    public Sprite _SpriteActive;
    public Sprite _SpriteInactive;

    private Image _ImgDot;

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);

    }

    public override void Bind()
    {
        base.Bind();
        _ImgDot = GetComponent<Image>();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // If either sprite is unassigned, the image is left as it is.
        if (_ImgDot == null || _SpriteActive == null || _SpriteInactive == null) return;
        SetImage(_ImgDot, arg1 ? _SpriteActive : _SpriteInactive);
    }
}
