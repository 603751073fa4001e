/*
 * Shows one status bar entry, an icon and a value for StatusBarItem.Type. After binding, it
 * registers with StatusBarService for setting changes, which control visibility, and data changes,
 * which refresh the value. IsHideOnly lets a visibility change deactivate the entry but never
 * activate it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StatusBarItemView : StatusBarItemViewBase
{
    public Text _TxtValue;
    public Image _ImgIcon;
    public bool IsHideOnly = false;
    
    public override void AfterBind()
    {
        base.AfterBind();
        Service<StatusBarService>.Instance.RegisterTypeChange(OnChangeSetting);
        Service<StatusBarService>.Instance.RegisterDataChange(OnChangeData);
    }

    private void OnChangeSetting(StatusBarSetting setting)
    {
        if (setting == null)
            return;
        StatusBarItem.Visible = setting.GetValue(StatusBarItem.Type);
        SetActive(gameObject, setting.GetValue(StatusBarItem.Type));
    }
    
    private void OnChangeData()
    {
        // Only visible items pick up new data; VisibleChanged fetches the value when an item is
        // shown.
        if (StatusBarItem.Visible)
            StatusBarItem.Value = Service<StatusBarService>.Instance.GetValue(StatusBarItem.Type);
    }

    public override void IconChanged(string arg1)
    {
        if (_ImgIcon == null)
            return;

        if (string.IsNullOrEmpty(arg1))
            return;

        MasterSettingResource resource = Service<MasterSettingService>.Instance.GetResourceConfig();
        // The icon key maps to an image id through the resource config. An id below 1 leaves the
        // icon unchanged, and the sprite is loaded asynchronously.
        long imageId = resource.GetImage(arg1);
        if (imageId < 1)
            return;

        AssetLoaderManager.Instance.LoadSprite(imageId, spr =>
        {
            SetImage(_ImgIcon, spr);
        });
    }

    public override void ValueChanged(string arg1)
    {
        if (string.IsNullOrEmpty(arg1))
        {
            // An empty value is displayed as "0".
            arg1 = "0";
        }
        
        SetText(_TxtValue, arg1);
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // With IsHideOnly set, only a false value changes the active state.
        if (!IsHideOnly)
            SetActive(gameObject, arg1);
        else if (!arg1)
        {
            SetActive(gameObject, false); 
        }

        if (arg1)
        {
            StatusBarItem.Value = Service<StatusBarService>.Instance.GetValue(StatusBarItem.Type);
        }
    }
}
