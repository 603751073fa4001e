using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A mini equipment icon of a category row: shows the equipment's icon and name, and a tap hands
/// the icon to SelectCallback.
/// </summary>
public class MasterEquipHandler : MonoBehaviour
{
    public Image ImgIcon;
    public Text LbName;

    public MasterEquip MasterEquip { get; private set; }

    public Action<MasterEquipHandler> SelectCallback { get; set; }

    public void Setup(MasterEquip masterEquip)
    {
        MasterEquip = masterEquip;
        if (masterEquip == null)
        {
            return;
        }

        if (LbName != null)
        {
            LbName.text = masterEquip.Name;
        }

        AssetLoaderManager.Instance.LoadSprite(masterEquip.IconId, sprite =>
        {
            // The icon may have been set up again for another equipment while this one loaded.
            if (ImgIcon != null && MasterEquip == masterEquip)
            {
                ImgIcon.sprite = sprite;
            }
        });
    }

    public void OnClick()
    {
        if (SelectCallback != null)
        {
            SelectCallback(this);
        }
    }
}
