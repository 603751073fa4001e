/*
 * Lays out the heroes from a multi draw. Each hero animation view model gets a view from
 * heroAnimPrefab, or the default, placed in the first row until the view model's added count
 * reaches MaxRow1 and in the second row after that. Showing loads a background sprite; hiding or
 * destroying unloads it and restores the sprite captured in Awake.
 */
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using UniRx;
using JsonFx.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GachaNewMultiHeroAnimView : GachaNewMultiHeroAnimViewBase
{
    public GameObject heroAnimPrefab;
    public Transform _TransRow1;
    public Transform _TransRow2;
    public Image BgGacha;

    /// <summary>
    /// The Image's sprite at Awake, put back once the loaded background is released.
    /// </summary>
    private Sprite _bgGachaSprite;

    private long _backgroundId;
    private long _backgroundRefId;

    private IEnumerator GenerateBg()
    {
        _backgroundId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground("GachaMultiHero");
        _backgroundRefId = AssetManager.Instance.LoadSpriteWithReference(_backgroundId, sprite =>
        {
            BgGacha.sprite = sprite;
        });
        yield return null;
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

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ClearAllImageInView();
    }

    public override ViewBase HeroeAnimationsCreateView(ViewModel viewModel)
    {
        if(heroAnimPrefab != null)
        {
            return InstantiateView(heroAnimPrefab, viewModel);
        }
        return InstantiateView(viewModel);
    }

    public override void HeroeAnimationsAdded(ViewBase view)
    {
        var cache = view.transform;
        // The count is checked before the increment. With MaxRow1 = 5, heroes 0 to 4 fill row 1
        // and the rest go to row 2. The counter lives on the view model.
        if (GachaNewMultiHeroAnim.NumberHeroAdded < GachaNewMultiHeroAnim.MaxRow1)
        {
            cache.SetParent(_TransRow1);
        }
        else
        {
            cache.SetParent(_TransRow2);
        }
        // Hero views are scaled to 1.1 after reparenting.
        cache.localScale = Vector3.one * 1.1f;
        GachaNewMultiHeroAnim.NumberHeroAdded++;
    }

    public override void HeroeAnimationsRemoved(ViewBase view)
    {
        // A removed hero's view object is destroyed outright.
        Destroy(view.gameObject);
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
