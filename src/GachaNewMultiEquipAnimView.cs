/*
 * Lays out the equipment from a multi draw. Each equip view model gets a view from equipPrefab, or
 * the default, placed in the first row until the view model's added count reaches MaxRow1 and in
 * the second row after that. Showing loads a background sprite; hiding or destroying unloads it
 * and restores the sprite captured in Awake.
 */
using TMPro;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using JsonFx.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GachaNewMultiEquipAnimView : GachaNewMultiEquipAnimViewBase
{
    public GameObject equipPrefab;
    public Transform _TransRow1;
    public Transform _TransRow2;
    public Image BgGacha;

    /// <summary>
    /// The Image's sprite at Awake, restored after the loaded background is released.
    /// </summary>
    private Sprite _bgGachaSprite;

    private long _backgroundId;
    private long _backgroundRefId;

    private IEnumerator GenerateBg()
    {
        if (Service<MasterSettingService>.Instance.SettingScreen == null)
        {
            // Without a setting screen, no background is loaded.
            yield break;
        }
        _backgroundId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("GachaMultiEquip");
        _backgroundRefId = AssetManager.Instance.LoadSpriteWithReference(_backgroundId, sprite =>
        {
            BgGacha.sprite = sprite;
        });
        yield return null;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ClearAllImageInView();
    }

    private void ClearAllImageInView()
    {
        AssetManager.Instance.UnloadSprite(_backgroundId, _backgroundRefId);
        BgGacha.sprite = _bgGachaSprite;       
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        SetActive(gameObject, arg1);
        if (arg1)
        {
            StartCoroutine(GenerateBg());
        }
        else
        {
            ClearAllImageInView();
        }
    }

    public override ViewBase EquipsCreateView(ViewModel viewModel)
    {
        if(equipPrefab != null)
        {
            return InstantiateView(equipPrefab, viewModel);
        }
        return InstantiateView(viewModel);
    }

    public override void EquipsAdded(ViewBase view)
    {
        var cache = view.transform;
        // The count is compared before it is incremented. With MaxRow1 = 5, equips 0 to 4 go to
        // row 1 and the sixth onward to row 2. The counter lives on the view model and is not
        // reset here.
        if (GachaNewMultiEquipAnim.NumberEquipAdded < GachaNewMultiEquipAnim.MaxRow1)
        {
            cache.SetParent(_TransRow1);
        }
        else
        {
            cache.SetParent(_TransRow2);
        }
        // Reparenting can leave a different scale, so it is reset to one.
        cache.localScale = Vector3.one;
        GachaNewMultiEquipAnim.NumberEquipAdded++;
    }

    public override void EquipsRemoved(ViewBase view)
    {
        // A removed equip's view object is destroyed outright.
        Destroy(view.gameObject);
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    private void Awake()
    {
        _bgGachaSprite = BgGacha.sprite;
    }

    public override void Bind()
    {
        base.Bind();        
    }
}
