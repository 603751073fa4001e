/*
 * Drives a battle preview screen from the ReviewBattle view model. Heroes are spawned into the
 * ListSlot transforms as they are added, and one slot is highlighted and scaled as the current
 * one. The selected effect, background, ground, foreground and formation are loaded asynchronously
 * through AssetLoaderManager and applied to the slots or to ParallaxManager. Showing and hiding
 * the view swaps the depths of two scene cameras found by name. The UI handlers at the end write
 * view-model properties, run a command or toggle popup panels, and the property-changed overrides
 * above them react to those writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Ayakashi2.Scripts.ViewBattle;
using JsonFx.Json;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class ReviewBattleView : ReviewBattleViewBase
{
    public LayerParallaxManager ParallaxManager;
    public CameraParallax CameraParallax;
    public GameObject PanelSkins;
    public GameObject PanelEffects;
    public GameObject PanelBGs;
    public GameObject PanelGrounds;
    public GameObject PanelFGs;
    public GameObject PanelFormation;
    public Text LbScaleRatio;
    public GameObject ObjHeroAnimPrefab;
    public GameObject ObjHeroIconPrefab;
    public List<Transform> ListSlot;
    public InputField InputWaveCount;

    /// <summary>
    /// The single effect instance spawned by CurrentEffectChanged. It is destroyed when the effect
    /// changes or the view is hidden, so at most one exists per view.
    /// </summary>
    private GameObject _objCurrentEffect;

    /// <summary>
    /// Held in a static field, so the name lookup repeats only until some instance finds the
    /// camera, and every later instance reuses it.
    /// </summary>
    private static Camera _cameraUi;
    public string CameraUiName = "_CameraUI";
    /// <summary>
    /// Normal depths apply while hidden and Battle depths while shown. Unity draws higher depth
    /// later, so with the defaults the default camera (20) draws over the UI camera (10) when
    /// hidden. When shown, the UI camera (30) draws over the default camera (0).
    /// </summary>
    public int CameraUiDepthNormal = 10;
    public int CameraUiDepthBattle = 30;

    private static Camera _cameraDefault;
    public string CameraDefaultName = "_CameraDefault";
    public int CameraDefaultNormal = 20;
    public int CameraDefaultBattle;
    

    /// <summary>
    /// Toggles the GameObject first, then lazily finds both cameras. Depths change only when both
    /// cameras exist. If either is missing, nothing else happens, and that includes the effect
    /// cleanup.
    /// </summary>
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);

        if (_cameraUi == null)
        {
            GameObject camUi = GameObject.Find(CameraUiName);
            if (camUi != null)
            {
                _cameraUi = camUi.GetComponent<Camera>();
            }
        }
        
        if (_cameraDefault == null)
        {
            GameObject camDefault = GameObject.Find(CameraDefaultName);
            if (camDefault != null)
            {
                _cameraDefault = camDefault.GetComponent<Camera>();
            }
        }

        if (_cameraUi != null && _cameraDefault!= null)
        {
            // Hiding restores the normal depths and drops the preview effect. The early return
            // skips the battle depths below.
            if (arg1 == false)
            {
                //Change depth normal
                _cameraUi.depth = CameraUiDepthNormal;
                _cameraDefault.depth = CameraDefaultNormal;

                //Destroy effect here
                if (_objCurrentEffect != null)
                {
                    GameObject.Destroy(_objCurrentEffect);
                    _objCurrentEffect = null;
                }

                return;
            }
            
            
            Debug.Log("Change Camera depth here!");
            _cameraUi.depth = CameraUiDepthBattle;
            _cameraDefault.depth = CameraDefaultBattle;
        }
    }

    /// <summary>
    /// Assumes the added hero is last in ReviewBattle.Heroes, so its slot is Count - 1, and heroes
    /// beyond the slot list get no view. Example: with 7 heroes the new one goes to slot 6.
    /// </summary>
    public override void HeroesOnAdd(HeroAnimationViewModel arg1)
    {
        base.HeroesOnAdd(arg1);
        if (arg1 == null)
        {
            return;
        }

        int index = ReviewBattle.Heroes.Count - 1;

        if (index < ListSlot.Count)
        {
            //Init Hero animation
            Observable.FromCoroutine(() => InitView(ObjHeroAnimPrefab, arg1, Vector3.zero, true, ListSlot[index])).Subscribe
            (
                i =>
                {
                },
                () =>
                {
                    HeroAnimationView objHero = ListSlot[index].GetComponentInChildren<HeroAnimationView>();
                    if (objHero != null)
                    {
                        // Layer 0 is Unity's Default layer. Slots 5 and above hold the second team
                        // and are mirrored horizontally by a negative x scale.
                        Utilities.SetLayerOnAll(objHero.gameObject, 0);
                        if (index >= 5)
                        {
                            objHero.gameObject.transform.localScale = new Vector3(-1f, 1, 1);
                        }
                    }
                }
            );
        }
    }

    public override void HeroesOnRemove(HeroAnimationViewModel arg1)
    {
    }

    /// <summary>
    /// Highlights the slot at arg1 in red and makes all others fully transparent white. An index
    /// outside the slot list leaves every slot unhighlighted.
    /// </summary>
    public override void CurrentChanged(int arg1)
    {
        base.CurrentChanged(arg1);

        Color selectedColor = Color.red;
        Color normalColor = Color.white;
        normalColor.a = 0f;

        for (int i = 0; i < ListSlot.Count; i++)
        {
            // GetComponentInParent also checks the slot itself, so the Image may sit on the slot
            // or on an ancestor.
            Image ImgSlot = ListSlot[i].GetComponentInParent<Image>();
            if (ImgSlot != null)
            {
                if (i == arg1)
                {
                    ImgSlot.color = selectedColor;
                }
                else
                {
                    ImgSlot.color = normalColor;
                }
            }
        }

        HeroAnimationViewModel hero = ReviewBattle.CurrentHero;
        // Copies the selected slot's x scale into ReviewBattle.Scale so the shown scale matches
        // the new slot. If that changes Scale, ScaleChanged writes it back to the slot on all
        // three axes.
        if (hero != null && ReviewBattle.Current < ListSlot.Count)
        {
            Transform parent = ListSlot[ReviewBattle.Current];
            ReviewBattle.Scale = parent.transform.localScale.x;
        }
    }

    /// <summary>
    /// Shows the value with one decimal and applies it uniformly to the current slot. Example: 1.1
    /// displays "1.1" and sets the scale to (1.1, 1.1, 1.1).
    /// </summary>
    public override void ScaleChanged(float arg1)
    {
        base.ScaleChanged(arg1);
        LbScaleRatio.text = arg1.ToString("F1");
        if (ReviewBattle.Current < ListSlot.Count)
        {
            Transform parent = ListSlot[ReviewBattle.Current];
            parent.transform.localScale = new Vector3(arg1, arg1, arg1);
        }
    }

    #region Skin

    public override ViewBase SkinsCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    /// <summary>
    /// Removed items have their GameObject destroyed so the scene follows the collection.
    /// </summary>
    public override void SkinsRemoved(ViewBase view)
    {
        base.SkinsRemoved(view);
        if (view != null && view.gameObject != null)
        {
            GameObject.Destroy(view.gameObject);
        }
    }

    #endregion


    #region Effect

    /// <summary>
    /// The old effect is destroyed before the null check, so clearing the selection also clears the
    /// scene. The prefab loads asynchronously and the callback reads ReviewBattle.Current when it
    /// runs, so the effect lands on whichever slot is current at load time.
    /// </summary>
    public override void CurrentEffectChanged(GameResourceViewModel arg1)
    {
        base.CurrentEffectChanged(arg1);
        if (_objCurrentEffect != null)
        {
            GameObject.Destroy(_objCurrentEffect);
            _objCurrentEffect = null;
        }

        if (arg1 == null)
        {
            return;
        }

        long prefabId = ReviewBattle.CurrentEffect.Resource.Id;

        AssetLoaderManager.Instance.LoadPrefab(prefabId, (gameObj) =>
        {
            if (gameObj != null)
            {
                Transform targetParent = ListSlot[ReviewBattle.Current];
                //Init effect to slot
                GameObject curObj = GameObject.Instantiate(gameObj);
                // Scale is reset after parenting, so the effect takes the slot's scale, and the
                // scaling of the impact point below multiplies by 1.
                curObj.transform.SetParent(targetParent.transform);
                curObj.transform.localScale = Vector3.one;

                Vector3 impactPoint;
                SkillEffect skillEff = curObj.GetComponent<SkillEffect>();
                // Without a current hero the effect sits at the slot origin. Otherwise the pivot
                // comes from the effect's SkillEffect, falling back to Bottom when it has none.
                if (ReviewBattle.CurrentHero == null)
                {
                    impactPoint = Vector3.zero;
                }
                else if (skillEff != null)
                {
                    impactPoint = ReviewCommonEffectView.GetImpactPoint(targetParent.gameObject, ReviewBattle.CurrentHero.Hero,
                        skillEff.EffectPivotType);
                }
                else
                {
                    impactPoint = ReviewCommonEffectView.GetImpactPoint(targetParent.gameObject, ReviewBattle.CurrentHero.Hero,
                        EffectPivotType.Bottom);
                }

                impactPoint.x = impactPoint.x*curObj.transform.localScale.x;
                impactPoint.y = impactPoint.y*curObj.transform.localScale.y;
                impactPoint.z = impactPoint.z*curObj.transform.localScale.z;
                curObj.transform.localPosition = impactPoint;

                _objCurrentEffect = curObj;

                // Layer 5 is Unity's built-in UI layer, whereas the hero views are put on layer 0.
                Utilities.SetLayerOnAll(_objCurrentEffect, 5);
            }
        } );
    }

    public override ViewBase EffectsCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void EffectsRemoved(ViewBase view)
    {
        base.EffectsRemoved(view);
        if (view != null && view.gameObject != null)
        {
            GameObject.Destroy(view.gameObject);
        }
    }

    #endregion

    #region BackGround

    #region BackGround CRUD

    public override ViewBase BackgroundsCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    /// <summary>
    /// Creates the view immediately, then loads the resource's prefab. Only a prefab carrying a
    /// BackgroundBundle makes the view model reload its resource view, so that reload happens once
    /// the bundle is available.
    /// </summary>
    public override ViewBase GroundsCreateView(ViewModel viewModel)
    {
        var viewBase = InstantiateView(viewModel);

        var gameResourceViewModel = viewModel as GameResourceViewModel;
        if (gameResourceViewModel != null)
        {
            var model = gameResourceViewModel.Resource;

            AssetLoaderManager.Instance.LoadPrefab(model.Id
                , (obj) =>
                {
                    var backgroundBundle = obj.GetComponent<BackgroundBundle>();

                    if (backgroundBundle != null)
                    {
                        gameResourceViewModel.ExecuteReloadGameResourceView();
                    }
                });
        }

        return viewBase;
    }

    /// <summary>
    /// Same flow as GroundsCreateView, for foreground entries.
    /// </summary>
    public override ViewBase FrontgroundsCreateView(ViewModel viewModel)
    {
        var viewBase = InstantiateView(viewModel);

        var gameResourceViewModel = viewModel as GameResourceViewModel;
        if (gameResourceViewModel != null)
        {
            var model = gameResourceViewModel.Resource;

            AssetLoaderManager.Instance.LoadPrefab(model.Id
                , (obj) =>
                {
                    var backgroundBundle = obj.GetComponent<BackgroundBundle>();

                    if (backgroundBundle != null)
                    {
                        gameResourceViewModel.ExecuteReloadGameResourceView();
                    }
                });
        }

        return viewBase;
    }

    #endregion

    #region BackGround Action

    public override void CurrentBackgroundChanged(GameResourceViewModel arg1)
    {
        base.CurrentBackgroundChanged(arg1);

        if (arg1 == null)
        {
            return;
        }

        // Backgrounds load directly as a sprite, while grounds and foregrounds are built from a
        // texture in a prefab's BackgroundBundle.
        AssetLoaderManager.Instance.LoadSprite(arg1.Resource.Id,
            (img) =>
            {
                ParallaxManager.ChangeBackground(img);
            });
    }

    public override void CurrentFrontgroundChanged(GameResourceViewModel arg1)
    {
        base.CurrentFrontgroundChanged(arg1);

        if (arg1 == null)
        {
            return;
        }
        AssetLoaderManager.Instance.LoadPrefab(arg1.Resource.Id
            , (obj) =>
            {
                // The loaded prefab must carry a BackgroundBundle. The sprite covers the whole
                // texture with a centred pivot.
                var backgroundBundle = obj.GetComponent<BackgroundBundle>();
                Texture2D tex2D = backgroundBundle.FrontgroundLayer;
                Sprite fgSprite = Sprite.Create(tex2D, new Rect(0f, 0f, tex2D.width, tex2D.height), new Vector2(.5f, .5f));
                ParallaxManager.ChangeFrontground(fgSprite);
            });
    }

    public override void CurrentGroundChanged(GameResourceViewModel arg1)
    {
        base.CurrentGroundChanged(arg1);
        if (arg1 == null)
        {
            return;
        }
        
        AssetLoaderManager.Instance.LoadPrefab(arg1.Resource.Id
            , (obj) =>
            {
                var backgroundBundle = obj.GetComponent<BackgroundBundle>();

                Texture2D tex2D = backgroundBundle.GroundLayer;

                Sprite groundSprite = BackgroundLayer.CreateSpriteForBattle(tex2D);

                ParallaxManager.ChangeGround(groundSprite);
            });
    }

    #endregion

    #region Formation

    /// <summary>
    /// Looks up the MasterFormation whose ResourceId matches the chosen resource, and with no match
    /// the layout is left unchanged. Positions go to the parent of each slot, for no more heroes
    /// than there are slots.
    /// </summary>
    public override void CurrentFormationChanged(GameResourceViewModel arg1)
    {
        base.CurrentFormationChanged(arg1);
        if (arg1 == null)
        {
            return;
        }

        MasterFormation formation =
            BattleExtensions.FirstOrDefault(DataService<long, MasterData>.Instance.GetAll<MasterFormation>(), x => x.ResourceId == arg1.Resource.Id);
        if (formation != null)
        {
            for (int i = 0; i < ReviewBattle.Heroes.Count && i < ListSlot.Count; i++)
            {
                // Slots 0–4 are the first team at deck positions 0–4, and slots 5 and up are the
                // other team at deck position i - 5. Example: i = 7 asks for the second team's
                // deck position 2.
                Vector3 position = PositionManager.Instance.GetPositionForTeamByDeck(i <= 4, formation.Type, i <= 4 ? i : i - 5);
                Transform parent = ListSlot[i].transform.parent;
                parent.position = position;
                //Set hero z index depend on Z
                RectTransform rt = parent.GetComponent<RectTransform>();
                // Copying y into z makes each hero's z follow its vertical position.
                rt.position = new Vector3(rt.position.x, rt.position.y, rt.position.y);
            }
        }
    }

    #endregion

    #region NextWave

    /// <summary>
    /// Advances the parallax while fewer segments than ReviewBattle.WaveCount have been used. Once
    /// the count is reached, it reapplies the current background and resets the segment counter to
    /// 0, starting the cycle again.
    /// </summary>
    public override void NextWaveExecuted(NextWaveCommand command)
    {
        base.NextWaveExecuted(command);

        if (ParallaxManager._curNumSegment < ReviewBattle.WaveCount)
        {
            ParallaxManager.OnNextWave();
        }
        else
        {
            CurrentBackgroundChanged(ReviewBattle.CurrentBackground);
            ParallaxManager._curNumSegment = 0;
        }
    }

    #endregion

    #endregion
   
    /// <summary>
    /// The input field is rewritten only when its text is not exactly arg1's string, so text such
    /// as "4" that the user just typed is not reassigned. The background is then reapplied for the
    /// new wave count.
    /// </summary>
    public override void WaveCountChanged(int arg1)
    {
        base.WaveCountChanged(arg1);
        if (!InputWaveCount.text.Equals(arg1.ToString()))
        {
            InputWaveCount.text = arg1.ToString();
        }

        CurrentBackgroundChanged(ReviewBattle.CurrentBackground);
    }

    /// <summary>
    /// Everything up to the yield runs at once. The single yield only delays the observable's
    /// completion by one frame.
    /// </summary>
    private IEnumerator InitView(GameObject prefab, ViewModel viewModel, Vector3 pos, bool active, Transform parent)
    {
        ViewBase viewBase = InstantiateView(prefab, viewModel);
        InitTrans(viewBase, pos, active, parent);
        yield return null;
    }

    /// <summary>
    /// Reparents the transform and resets its local scale and position. Vector2.one converts to (1,
    /// 1, 0), so the z scale ends up 0.
    /// </summary>
    private void InitTrans(Component viewBase, Vector3 pos, bool active, Transform parent)
    {
        Transform t = viewBase.transform;
        t.SetParent(parent);
        t.localScale = Vector2.one;
        t.localPosition = pos;
        t.gameObject.SetActive(active);
    }

    #region Control 

    public void OnScaleUp()
    {
        // There is no upper bound, and each call adds 0.1, for example 1.0 becomes 1.1.
        ReviewBattle.Scale = ReviewBattle.Scale + 0.1f;
    }

    public void OnScaleDown()
    {
        // Clamped at 0, so 0.05 steps down to 0 rather than -0.05.
        float scale = ReviewBattle.Scale - 0.1f;
        if (scale < 0)
        {
            scale = 0f;
        }
        ReviewBattle.Scale = scale;
    }

    /// <summary>
    /// Setting Current runs CurrentChanged (highlight and scale sync) before the skin reload
    /// command executes.
    /// </summary>
    public void OnSelectHero(int index)
    {
        ReviewBattle.Current = index;
        ExecuteBattleReloadSkins();
    }

    public void OnShowSkinPopup()
    {
        PanelSkins.SetActive(true);
    }

    public void OnCloseSkinPopup()
    {
        PanelSkins.SetActive(false);
    }

    public void OnShowPopupEffect()
    {
        PanelEffects.SetActive(true);
    }

    public void OnClosePopupEffect()
    {
        PanelEffects.SetActive(false);
    }

    public void OnShowPopupBGs()
    {
        PanelBGs.SetActive(true);
    }

    public void OnClosePopupBGs()
    {
        PanelBGs.SetActive(false);
    }

    public void OnShowPopupGrounds()
    {
        PanelGrounds.SetActive(true);
    }

    public void OnClosePopupGrounds()
    {
        PanelGrounds.SetActive(false);
    }


    public void OnShowPopupFGs()
    {
        PanelFGs.SetActive(true);
    }

    public void OnClosePopupFGs()
    {
        PanelFGs.SetActive(false);
    }

    public void OnShowPopupFormation()
    {
        PanelFormation.SetActive(true);
    }

    public void OnClosePopupFormation()
    {
        PanelFormation.SetActive(false);
    }

    /// <summary>
    /// Text that does not parse, an empty field included, leaves WaveCount unchanged. Any integer,
    /// negatives included, is accepted.
    /// </summary>
    public void OnInputWaveCountChange()
    {
        int number;
        bool result = Int32.TryParse(InputWaveCount.text, out number);
        if (result)
        {
            ReviewBattle.WaveCount = number;
        }
    }

    #endregion
}
