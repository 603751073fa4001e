/*
 * Drives one gacha group tab: Setup stores the group and loads its tab sprite through a callback
 * into both the background and the not-selected overlay, a click reports the tab through Callback,
 * and selection state is simply whether that overlay is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaGroupHandler : MonoBehaviour {
    public System.Action<GachaGroupHandler, bool> Callback;
    public MasterGachaGroup Group;
    public Image Background;
    public Image ObjNotSelect;

    public void Setup(MasterGachaGroup group) {
        Group = group;
        AssetLoaderManager.Instance.LoadSprite(group.TabImage, sprite => {
            Background.sprite = sprite;
            ObjNotSelect.sprite = sprite;
        });
    }

    public void OnClick() {
        if (Callback != null) {
            Callback(this, false);
        }
    }

    public bool IsSelect { 
        get {
            return !ObjNotSelect.gameObject.activeSelf;
        } 
    }

    public void SetSelect(bool isSelect) {
        ObjNotSelect.gameObject.SetActive(!isSelect);
    }
}
