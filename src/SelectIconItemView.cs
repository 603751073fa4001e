/*
 * Shows one selectable icon. The selected and current markers are toggled straight from their
 * flags, and the sprite loads asynchronously when the icon id is positive.
 */
using TMPro;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UnityEngine.UI;

public class SelectIconItemView : SelectIconItemViewBase
{
	public Image imgIcon;
    public Image imgSelected;
    public Image imgCurrent;

    public override void IsSelectedChanged(bool arg1)
    {
        // Unlike IconChanged, this does not call the base method. It only toggles the marker.
        imgSelected.enabled = arg1;
    }

    public override void IsCurrentChanged(bool arg1)
    {
        imgCurrent.enabled = arg1;
    }

    public override void IconChanged(long arg1)
    {
        base.IconChanged(arg1);

        // Ids of zero or below keep the existing sprite.
        if (arg1 > 0)
            AssetLoaderManager.Instance.LoadSprite(arg1, spr => SetImage(imgIcon, spr));
    }
    
    
    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

  
}
