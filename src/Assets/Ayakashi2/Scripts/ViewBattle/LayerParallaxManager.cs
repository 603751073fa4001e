/*
 * Drives the layered battle background: it fills each BackgroundLayer with sprites from loaded
 * asset bundles, scrolls the layers between waves and restores camera bounds afterward.
 * OnInitWaveData has to run first. It loads the data, derives the background speed from sprite
 * bounds and wave count, initializes every layer and subscribes to the ground layer's move
 * completion. OnNextWave then sets the move flag, LateUpdate shifts each layer every frame, and
 * OnMoveComplete clears the flag once the ground layer has reported moveSegment completions.
 * Helpers also handle fog effects, boss cut-ins under a color filter and switching layer
 * animations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Ayakashi2.Scripts.ViewBattle
{
    public class LayerParallaxManager : MonoBehaviour
    {

        #region ANIMATION

        public const string ANIM_BACKGROUND_APPEAR = "appear";

        public const string ANIM_BACKGROUND_IDLE = "idle";

        public const string ANIM_BACKGROUND_DISAPPEAR = "disappear";

        #endregion

        /// <summary>
        /// Scale applied to the ground width when computing how far one wave transition travels:
        /// 12.8 times 1.11 gives 14.208 units.
        /// </summary>
        public const float GROUND_LAYER_SCALE = 1.11f;

        /// <summary>
        /// Base scroll speed in units per second. OnInitWaveData multiplies it by the speed rate,
        /// so a rate of 0.5 gives 5.
        /// </summary>
        public const float TRANSITION_WAVE_SPEED = 10f;

        #region Offset

        public const float OFFSET_MAIN_BACKGROUND = 2f;

        #endregion

        #region Background Size

        public const int BG_SIZE_BASE_WIDTH = 1280;

        public const int BG_SIZE_BASE_HEIGHT = 720;

        public const int BG_SIZE_FULL_WIDTH = 1920;

        public const int BG_SIZE_FULL_HEIGHT = 1080;

        public const float RAID_EXPAND_SIZE = 1.5f;

        public const float BOSS_EXPAND_SIZE = 1.2f;

        #endregion

        /// <summary>
        /// The numeric value is used as the sign of every step in LateUpdate, so FORWARD produces
        /// negative steps and BACKWARD positive ones.
        /// </summary>
        public enum MoveDirection
            {
                FORWARD = -1,
                BACKWARD = 1
            }

        public delegate void OnComplete();

        public bool NormalMoveMode;

        [HideInInspector]
        public float speed = TRANSITION_WAVE_SPEED;
        public MoveDirection moveDir = MoveDirection.BACKWARD;
        /// <summary>
        /// Number of ground-layer move completions that make up one wave transition. OnMoveComplete
        /// stops the movement when its counter reaches this value.
        /// </summary>
        public int moveSegment = 1;

        public OnComplete onNextWaveComplete;

        public LayerFog LayerFog;

        public GameObject FogHolder;
        public LayerCutIn LayerCutIn;

        public List<BackgroundLayer> BackgroundLayerList = new List<BackgroundLayer>();

        #region Just a test(This only for Tri)
        [Header ("Just a test(This only for Tri)")]
        public List<GameObject> BgTestBG;
        public List<GameObject> BgTestMG;
        public List<GameObject> BgTestG;
        public List<GameObject> BgTestFG;
        public int numOfWaveTest = 1;
        public bool TriTest = false;
        #endregion

        private int _countSegment = 0;

        /// <summary>
        /// Incremented once for each finished wave transition in OnMoveComplete.
        /// </summary>
        public int _curNumSegment;

        /// <summary>
        /// Set by OnNextWave and cleared by OnMoveComplete. LateUpdate moves the layers only while
        /// it is true.
        /// </summary>
        private bool _isMove = false;

        /// <summary>
        /// Speed in units per second for the Background and Frontground layers, derived in
        /// OnInitWaveData. It stays 1 when no valid background bundle is given.
        /// </summary>
        private float _backgroundSpeed = 1;

        private CameraParallax _cameraParallax;

        private FogManager _fogManager;

        private CameraLayerFilter _cameraLayerFilter;
        /// <summary>
        /// Looks up the object named MainCamera and caches its CameraParallax only once it is
        /// found, so the scene search repeats on every access while no such object exists.
        /// </summary>
        public CameraParallax CameraParallax
        {
            get
            {
                if (_cameraParallax == null)
                {
                    var cam = GameObject.Find("MainCamera");
                    if (cam != null)
                    {
                        _cameraParallax = cam.GetComponent<CameraParallax>();
                    }
                }

                return _cameraParallax;
            }
        }

        /// <summary>
        /// Uses the same lazy MainCamera lookup as CameraParallax, but caches the
        /// CameraLayerFilter.
        /// </summary>
        public CameraLayerFilter CameraLayerFilter
        {
            get
            {
                if (_cameraLayerFilter == null)
                {
                    var cam = GameObject.Find("MainCamera");
                    if (cam != null)
                    {
                        _cameraLayerFilter = cam.GetComponent<CameraLayerFilter>();
                    }
                }

                return _cameraLayerFilter;
            }
        }

        /// <summary>
        /// Found by the object name FogManager and cached once found.
        /// </summary>
        public FogManager FogManager
        {
            get
            {
                if (_fogManager == null)
                {
                    var fog = GameObject.Find("FogManager");
                    if (fog != null)
                    {
                        _fogManager = fog.GetComponent<FogManager>();
                    }
                }

                return _fogManager;
            }
        }

        private BackgroundLayer _mainGroundLayer;
        /// <summary>
        /// Caches the first Ground entry of BackgroundLayerList, and later changes to the list do
        /// not replace a found value. When no Ground entry exists it returns null and searches
        /// again on the next access.
        /// </summary>
        public BackgroundLayer MainGroundLayer
        {
            get
            {
                if (_mainGroundLayer == null)
                {
                    _mainGroundLayer = BackgroundLayerList.FirstOrDefault(bg =>
                        bg.LayerType == BackgroundLayer.StandardLayerType.Ground);
                }
                return _mainGroundLayer;
            }
        }

        private BackgroundLayer _frontgroundLayer;
        /// <summary>
        /// Uses the same first-match caching as MainGroundLayer, here for Frontground.
        /// BackgroundLayer below does the same for Background.
        /// </summary>
        public BackgroundLayer FrontGroundLayer
        {
            get
            {
                if (_frontgroundLayer == null)
                {
                    _frontgroundLayer = BackgroundLayerList.FirstOrDefault(bg =>
                        bg.LayerType == BackgroundLayer.StandardLayerType.Frontground);
                }
                return _frontgroundLayer;
            }
        }
        private BackgroundLayer _backgroundLayer;
        public BackgroundLayer BackgroundLayer
        {
            get
            {
                if (_backgroundLayer == null)
                {
                    _backgroundLayer = BackgroundLayerList.FirstOrDefault(bg =>
                        bg.LayerType == BackgroundLayer.StandardLayerType.Background);
                }
                return _backgroundLayer;
            }
        }

        #region REVIEW
        public void ChangeGround(Sprite spr)
        {
            Debug.LogError("Review App Temporary Code");
        }

        public void ChangeBackground(Sprite spr)
        {
            Debug.LogError("Review App Temporary Code");
        }

        public void ChangeFrontground(Sprite spt)
        {
            Debug.LogError("Review App Temporary Code");
        }
        #endregion

        /// <summary>
        /// Objects deactivated by TurnOffCameraParallax. Null entries are skipped.
        /// </summary>
        public List<GameObject> gameToDisable = new List<GameObject>();

        private void Awake()
        {

        }

        /// <summary>
        /// With TriTest on and all four test lists assigned, builds ids 0 to n-1 for each list, so
        /// a list of three objects gets ids 0, 1 and 2. It then runs OnInitWaveData with
        /// numOfWaveTest and a speed rate of 0.5.
        /// </summary>
        private void Start()
        {
            #region TRI TEST
            if (TriTest)
            {
                if (BgTestBG != null && BgTestG != null && BgTestFG != null && BgTestMG != null)
                {
                    List<long> listIdBg = new List<long>();
                    for (int i = 0; i < BgTestBG.Count; i++)
                    {
                        listIdBg.Add(i);
                    }

                    List<long> listIdG = new List<long>();
                    for (int i = 0; i < BgTestG.Count; i++)
                    {
                        listIdG.Add(i);
                    }

                    List<long> listIdFG = new List<long>();
                    for (int i = 0; i < BgTestFG.Count; i++)
                    {
                        listIdFG.Add(i);
                    }

                    List<long> listIdMG = new List<long>();
                    for (int i = 0; i < BgTestMG.Count; i++)
                    {
                        listIdMG.Add(i);
                    }

                    var b = new InputBundle()
                    {
                        GoList = BgTestBG,
                        IdList = listIdBg
                    };

                    var g = new InputBundle()
                    {
                        GoList = BgTestG,
                        IdList = listIdG
                    };

                    var f = new InputBundle()
                    {
                        GoList = BgTestFG,
                        IdList = listIdFG
                    };

                    var m = new InputBundle()
                    {
                        GoList = BgTestMG,
                        IdList = listIdMG
                    };
                    OnInitWaveData(numOfWaveTest, b, m, g, f, 0.5f);
                }

            }
            #endregion
        }

        /// <summary>
        /// Pairs the ids with the asset bundle objects for one layer. IsValidated only checks that
        /// both lists exist and are non-empty, not that their counts match.
        /// </summary>
        public struct InputBundle
        {
            public List<long> IdList;
            public List<GameObject> GoList;

            public bool IsValidated
            {
                get
                {
                    return IdList != null && IdList.Count > 0 && GoList != null && GoList.Count > 0;
                }
            }
        }

        #region OnInit

        /// <summary>
        /// Fraction of the 12.8-unit width added to the background travel distance in
        /// OnInitWaveData. A value of 0.5 adds 6.4 units.
        /// </summary>
        public float PercentOfScreen;
        public void OnInitWaveData(int numOfwave, 
            InputBundle backgroundList, 
            InputBundle midGroundLayerList, 
            InputBundle groundLayerList, 
            InputBundle frontGroundList, float speedRate)
        {
            // speedRate scales the ground and midground scroll speed here and also divides the
            // total duration below, so the background speed changes with it.
            speed = TRANSITION_WAVE_SPEED * speedRate;
            // Ground data is loaded before background so that MainGroundLayer's midSprite exists
            // when the background distance is measured. A layer whose bundle fails IsValidated
            // gets no new data.
            if (groundLayerList.IsValidated)
                OnInitLayerData(groundLayerList.IdList, groundLayerList.GoList, BackgroundLayer.StandardLayerType.Ground);

            if (frontGroundList.IsValidated)
                OnInitLayerData(frontGroundList.IdList, frontGroundList.GoList, BackgroundLayer.StandardLayerType.Frontground);

            if (midGroundLayerList.IsValidated)
                OnInitLayerData(midGroundLayerList.IdList, midGroundLayerList.GoList, BackgroundLayer.StandardLayerType.Midground);

            if (backgroundList.IsValidated)
            {
                OnInitLayerData(backgroundList.IdList, backgroundList.GoList, BackgroundLayer.StandardLayerType.Background);
                // The background layer is initialized ahead of the loop below because its
                // midSprite bounds are read on the next line.
                BackgroundLayer.OnInit(moveDir.ToInt());
                var backBounds = BackgroundLayer.LayerParallax.midSprite.bounds;

                var bounds = MainGroundLayer.LayerParallax.midSprite.bounds;
                float diffX = 0;

                // Multiplying by the direction twice always gives a factor of 1, so diffX is the
                // unsigned gap between the left edges plus a share of the width. Example:
                // background min.x -8, ground min.x -7.104 and PercentOfScreen 0.5 give 0.896 +
                // 6.4 = 7.296.
                diffX = ((Mathf.Abs(backBounds.min.x - bounds.min.x)) + (12.8f * PercentOfScreen)) * (int)moveDir * (int)moveDir;

                var dis = diffX * 2;

                // Continuing the example with three waves and speedRate 0.5: GetTotalDuration(3)
                // is 2.8416 s, time is 5.6832 s, dis is 14.592, and the background speed is about
                // 2.568 units per second.
                var time = GetTotalDuration(numOfwave) / speedRate;
                _backgroundSpeed = dis / time;

                float offsetWidth = 0;
                // With more than one wave the background starts shifted by half its travel, which
                // is 7.296 in the example. A single wave leaves the offset at 0.
                if (numOfwave > 1)
                {
                    offsetWidth = dis * 0.5f;
                }

                BackgroundLayer.LayerParallax.OnSetPosition(offsetWidth);
            }

            // Every layer is initialized with the current direction, and that includes the
            // background a second time. Only Ground layers report move completion, which ends a
            // wave transition.
            foreach (var back in BackgroundLayerList)
            {
                back.OnInit(moveDir.ToInt());
                if (back.LayerType == BackgroundLayer.StandardLayerType.Ground)
                {
                    back.LayerParallax.onMoveComplete += this.OnMoveComplete;
                }
            }


        }

        /// <summary>
        /// Copies each bundle's texture, child animations and loop flags into the layer of the
        /// given type, or does nothing if BackgroundLayerList has no layer of that type. idx %
        /// count is zero only for idx 0, so idIndex always equals idx, and idList needs at least as
        /// many entries as assetBundles. Null objects and objects without a LayerAssetBundle are
        /// skipped but still use up their id.
        /// </summary>
        public void OnInitLayerData(List<long> idList, List<GameObject> assetBundles, BackgroundLayer.StandardLayerType layerType)
        {
            var layerData = BackgroundLayerList.FirstOrDefault(x => x.LayerType == layerType);
            if (layerData == null) return;

            var idIndex = 0;
            for (int idx = 0, count = assetBundles.Count; idx < count; idx++)
            {
                if (idx % assetBundles.Count == 0)
                {
                    idIndex = 0;
                }
                else
                {
                    idIndex++;
                }

                var go = assetBundles[idIndex];
                if (go == null) continue;

                var bundle = go.GetComponent<LayerAssetBundle>();
                if (bundle == null) continue;
                layerData.OnInsertData(idList[idIndex], BackgroundLayer.CreateSpriteForBattle(bundle.MainTexture), bundle.CollectChild(), bundle.IsLoopTop, bundle.IsLoopBottom);
               
            }
        }

        #endregion

        /// <summary>
        /// Deactivates the listed objects first, then turns off camera parallax when a MainCamera
        /// with a CameraParallax exists.
        /// </summary>
        public void TurnOffCameraParallax()
        {
            foreach (GameObject target in gameToDisable)
            {
                if (target != null)
                    target.SetActive(false);
            }
            if (CameraParallax != null)
                CameraParallax.TurnOffCameraParallax();
        }

        #region FOG

        /// <summary>
        /// Does nothing without a FogHolder. Otherwise it places a new instance at the holder's
        /// origin with unit scale, fixes its material shader and assigns the FogLayer layer through
        /// Utilities.SetLayerOnAll.
        /// </summary>
        public void OnSetupFog(GameObject effect)
        {
            if (FogHolder != null)
            {
                var go = GameObject.Instantiate(effect);
                go.transform.SetParent(FogHolder.transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                GameUtil.FixMaterialShader(go, false);
                Utilities.SetLayerOnAll(go, LayerMask.NameToLayer("FogLayer"));
            }
        }

        public void OnRemoveFog()
        {
            if (FogManager == null) return;
        }

        public void OnMoveFog()
        {
        }

        /// <summary>
        /// Loads the prefab by id through AssetLoaderManager and passes it to the GameObject
        /// overload only when the loaded object is non-null.
        /// </summary>
        public void OnSetupFog(long effectId)
        {
            AssetLoaderManager.Instance.LoadPrefab(effectId, go =>
            {
                if (go != null)
                    OnSetupFog(go);
            });
        }


        #endregion

        #region TOOLS

        /// <summary>
        /// Counts the gaps between waves, so numOfWare waves take numOfWare - 1 wave durations.
        /// Three waves give 2 times 1.4208 = 2.8416 s, and one wave gives 0.
        /// </summary>
        public static float GetTotalDuration(int numOfWare)
        {
            float res = 0;
            res = GetWaveDuration() * (numOfWare - 1);
            return res;
        }

        /// <summary>
        /// Called by the ground layer each time it finishes a move. Only the moveSegment-th call
        /// ends the transition: it resets the counter, stops movement, notifies onNextWaveComplete
        /// and refreshes the camera bounds.
        /// </summary>
        private void OnMoveComplete()
        {
            _countSegment++;
            if (_countSegment == moveSegment)
            {
                _countSegment = 0;
                _isMove = false;

                _curNumSegment++;
                if (onNextWaveComplete != null)
                    onNextWaveComplete();
                CalculationBounds();
            }
        }


        /// <summary>
        /// Needs the ground layer, the frontground layer and camera parallax, and applies only when
        /// the camera checks bounds. The camera is then limited to the ground layer's current
        /// midSprite bounds.
        /// </summary>
        private void CalculationBounds()
        {
            if (MainGroundLayer != null && CameraParallax != null && FrontGroundLayer != null)
            {
                if (CameraParallax.IsCheckBound == false) return;
                CameraParallax.BattleViewBounds = MainGroundLayer.LayerParallax.midSprite.bounds;
            }
        }

        /// <summary>
        /// Ground and midground layers move by speed times deltaTime, while background and
        /// frontground layers move by _backgroundSpeed, so the layers scroll at different rates.
        /// The frontground also passes OffsetWidthFG as its offset width.
        /// </summary>
        private void LateUpdate()
        {
            if (_isMove)
            {
                int dirMove = (int)moveDir;
                float step = dirMove * (speed * Time.deltaTime);
                foreach (var bgParallaxLayer in BackgroundLayerList)
                {
                    if (bgParallaxLayer.LayerType == BackgroundLayer.StandardLayerType.Background)
                    {
                        bgParallaxLayer.OnMove(dirMove * _backgroundSpeed * Time.deltaTime, dirMove, 0);
                    }
                    else if (bgParallaxLayer.LayerType == BackgroundLayer.StandardLayerType.Frontground)
                    {
                        bgParallaxLayer.OnMove(dirMove * _backgroundSpeed * Time.deltaTime, dirMove, OffsetWidthFG);
                    }
                    else
                    {
                        bgParallaxLayer.OnMove(step, dirMove);
                    }
                }
            }
        }

        /// <summary>
        /// Offset width passed to the frontground layer on every move step.
        /// </summary>
        public float OffsetWidthFG = 6.024f;

        /// <summary>
        /// Only starts the movement; LateUpdate performs it and OnMoveComplete stops it. It can
        /// also be run from the inspector context menu.
        /// </summary>
        [ContextMenu("OnNextWave")]
        public void OnNextWave()
        {
            _isMove = true;
            
            OnMoveFog();
        }

        /// <summary>
        /// Time for one wave at the base speed. 12.8 times 1.11 gives 14.208 units, the two halves
        /// add back to the full width with a scale factor of 1, and 14.208 / 10 gives 1.4208
        /// seconds. The speed rate is ignored here and applied separately by OnInitWaveData.
        /// </summary>
        public static float GetWaveDuration()
        {
            float waveDis = (BackgroundWidthUnit * GROUND_LAYER_SCALE);
            waveDis = (waveDis * GetScaleFactor()) * 0.5f + (waveDis * GetScaleFactor()) * 0.5f;
            return waveDis / TRANSITION_WAVE_SPEED;
        }

        public static float GetWaveDistance()
        {
            return BackgroundWidthUnit * GROUND_LAYER_SCALE;
        }

        /// <summary>
        /// Width in units of a 1280-pixel sprite at the 100 pixels per unit used by
        /// CreateSpriteForBattle.
        /// </summary>
        public static float BackgroundWidthUnit
        {
            get
            {
                return 12.8f;
            }
        }

        public static float BackgroundHeightUnit
        {
            get
            {
                return 7.2f;
            }
        }

        public static float GetScaleFactor()
        {
            return 1;
        }

        /// <summary>
        /// Draws the ground bounds in yellow and the frontground bounds in green. Extents times two
        /// gives the full box size.
        /// </summary>
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawWireCube(MainGroundLayer.LayerParallax.midSprite.bounds.center, MainGroundLayer.LayerParallax.midSprite.bounds.extents * 2);
            Gizmos.color = Color.green;
            Gizmos.DrawWireCube(FrontGroundLayer.LayerParallax.midSprite.bounds.center, FrontGroundLayer.LayerParallax.midSprite.bounds.extents * 2);
        }

        /// <summary>
        /// Calls callback at once when the cut-in, camera parallax, master data or filter is
        /// missing, so callers are not left waiting. Otherwise it fades out the frontground and
        /// applies the color filter to go and the ground layer. When the cut-in ends it runs
        /// callback, then restores the filter and fades the frontground back in.
        /// </summary>
        public void OnBossCutIn(string bossName, GameObject go,MasterCutIn masterCutIn, Action callback)
        {
            if (LayerCutIn == null || CameraParallax == null || masterCutIn == null || CameraLayerFilter == null)
            {
                if (callback != null) callback();
                return;
            }
            if (FrontGroundLayer != null)
            {
                FrontGroundLayer.LayerParallax.OnFadeOut();
            }
            var layerMasks = new List<GameObject>() { go, MainGroundLayer.LayerParallax.gameObject };
            CameraLayerFilter.SetColorFilterMode(layerMasks);
            LayerCutIn.OnShowCutIn(masterCutIn, () =>
            {
                if (callback != null) callback();
                CameraLayerFilter.SetDefaultFilterMode(layerMasks);
                if (FrontGroundLayer != null)
                {
                    FrontGroundLayer.LayerParallax.OnFadeIn();
                }
            });
        }

        public void OnGUI()
        {
        }

        /// <summary>
        /// Sets the active state of every animation clone on every layer. Each entry of
        /// AnimCloneList is enumerated, and the object in each pair's Value is switched.
        /// </summary>
        public void OnToggleAnimBg(bool isToggle)
        {
            foreach (var backgroundLayer in BackgroundLayerList)
            {
                if (backgroundLayer == null) continue;

                var animClonesList = backgroundLayer.LayerParallax.AnimCloneList;
                for (int i = 0, count = animClonesList.Count; i < count; i++)
                {
                    foreach (var animLayers in animClonesList[i])
                    {
                        Utilities.SetActive(animLayers.Value, isToggle);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the animation name, for example ANIM_BACKGROUND_APPEAR, to each layer's
        /// parallax, skipping null layers and null parallaxes.
        /// </summary>
        public void OnPlayAnimBackground(string animName)
        {
            foreach (var backgroundLayer in BackgroundLayerList)
            {
                if (backgroundLayer == null || backgroundLayer.LayerParallax == null) continue;
                backgroundLayer.LayerParallax.OnPlayAnimation(animName);
            }
        }

        public void TestAnimBg(string animName)
        {
            OnPlayAnimBackground(animName);
        }

        #endregion
    }
}
