/*
 * Binds one recycled scroll cell to a GameItem view model. When the scroll rect supplies content,
 * the ItemData fields are copied into the view model, and its change callbacks then update the
 * name and description text and load the icon sprite. Creation and activation hooks pass the item
 * delegate to view-model setup.
 */
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;
using uFrame.IOC;
using TMPro;
using UnityEngine;
using uFrame.Kernel;
using DG.Tweening;
public class GameItemView : GameItemViewBase, UnityEngine.UI.IScrollItemView   
{
    public TextMeshProUGUI TmpName;

    public TextMeshProUGUI TmpDescription;

    public Image ImgIcon;

    private UnityEngine.UI.IItemDelegate _delegate;

    public GameItemView():base()
    {
    }

	//Behavoir Bindings
	// idelegate

    public virtual UnityEngine.UI.IItemDelegate Delegate
    {
        get
        {
            return _delegate;
        }
        set
        {
            _delegate = value;
        }
    }

	public virtual void CreateGameObjectDone(UnityEngine.UI.IItemDelegate itemDelegate = null)
    {
        this.CreateViewModel<GameItemViewModel>(itemDelegate);
	}
	
	public virtual void SetActiveGameObjectDone(bool isActive, UnityEngine.UI.IItemDelegate itemDelegate = null)
    {
        this.CheckSetActiveGameObjectDone(isActive, itemDelegate, GameItem);
	}
	
	//Event Handlers

	public virtual void ScrollCellIndex(int idx)
    {
        
    }

    public virtual void ScrollCellContent(object data)
    {
        // This is a direct cast, so content of any other type throws InvalidCastException.
        var item = (ItemData) data;
        GameItem.Name = item.Name;
        GameItem.Description = item.Description;
        GameItem.Icon = item.Icon;
        GameItem.Type = item.Type;
    }

    public virtual void ScrollCellReturn()
    {
        
    }

    public override void IconChanged(long arg1)
    {
        // Icon ids of zero or below load nothing and leave the current sprite in place.
        if (arg1 <= 0) return;
        
        AssetLoaderManager.Instance.LoadSprite(arg1, spr =>
        {
            // The sprite arrives through a callback, and a null result also keeps the existing
            // image.
            if (spr != null)
            {
                SetImage(ImgIcon, spr);
            }
        }, false);
    }

    public override void DescriptionChanged(string arg1)
    {
        Utilities.SetText(TmpDescription, arg1, "{0}");
    }

    public override void NameChanged(string arg1)
    {
        Utilities.SetText(TmpName, arg1, "{0}");
    }
}
