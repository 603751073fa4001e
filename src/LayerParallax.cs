/*
 * Scrolls a horizontal strip of three background sprites (previous, current, next) taken from a
 * cyclic list of layers, and recycles them as the strip moves. OnInit builds a ring of clone
 * caches, computes the wrapped indices, and loads the sprites, animation clones and repeaters.
 * After that, OnUpdatePosition shifts the transform each step; once it passes the current
 * background width, it wraps the layer and cache indices and reloads through OnUpdateBackground.
 * Animation clones are cached per ring slot, keyed by the source object's instance ID, so coming
 * back to a layer reuses its clones. Fades and Spine animation changes act on all children and all
 * cached clones.
 */
using System.Collections.Generic;
using Assets.Ayakashi2.Scripts.ViewBattle;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

[ExecuteInEditMode()]
public class LayerParallax : MonoBehaviour
{
    public SpriteRenderer prevSprite;

    public SpriteRenderer midSprite;

    public SpriteRenderer nextSprite;

    /// <summary>
    /// Layers in display order. Indices wrap at both ends, so the last layer's neighbour is the
    /// first.
    /// </summary>
    public List<LayerData> LayerDatas = new List<LayerData>();

    /// <summary>
    /// One dictionary per ring slot, mapping a source object's instance ID to its clone. OnInit
    /// makes max(LayerDatas.Count, 3) slots, so prev, current and next get distinct slots.
    /// </summary>
    public List<Dictionary<int, GameObject>> AnimCloneList = new List<Dictionary<int, GameObject>>();

    public BackgroundRepeater prevRepeater;

    public BackgroundRepeater midRepeater;

    public BackgroundRepeater nextRepeater;

    public delegate void OnEventComplete();

    public OnEventComplete onMoveComplete;

    bool _isInit = false;

    /// <summary>
    /// Distance the transform must travel before the strip advances. CalculationSegment replaces
    /// this start value with the sum of two neighbouring sprites' half widths.
    /// </summary>
    float _curBackgroundWidth = LayerParallaxManager.BackgroundWidthUnit;

    public float CurrentBackgroundWidth { get { return _curBackgroundWidth; } }

    /// <summary>
    /// While set, OnLoadAnim leaves inactive clones hidden, so reloads during a fade-out don't
    /// reveal them.
    /// </summary>
    bool _isFadedOut = false;

    /// <summary>
    /// Cleared after each wrap so that the next OnUpdatePosition call unpauses the incoming side
    /// once.
    /// </summary>
    bool _isUpdatedNext = false;

    /// <summary>
    /// Indices into LayerDatas.
    /// </summary>
    int _curIndex = 0;
    int _prevIndex = 0;
    int _nextIndex = 0;

    /// <summary>
    /// Indices into AnimCloneList. They advance together with the layer indices but wrap by the
    /// slot count.
    /// </summary>
    int _curAnimIndex = 0;
    int _prevAnimIndex = 0;
    int _nextAnimIndex = 0;

    Tweener[] _tweeners;

    void OnEnable()
    {
    }

    /// <summary>
    /// Runs once. An empty LayerDatas leaves _isInit false, so a later call after data is added
    /// rebuilds the caches. dir picks which neighbour's width sets the first travel distance; a
    /// negative value uses next.
    /// </summary>
    public void OnInit(int dir = -1)
    {
        if (_isInit) return;

        _curIndex = 0;
        _curAnimIndex = 0;

        int cacheCount = LayerDatas.Count;

        if (cacheCount < 3)
            cacheCount = 3;

        AnimCloneList = new List<Dictionary<int, GameObject>>(cacheCount);

        for (int i = 0, count = cacheCount; i < count; i++)
        {
            Dictionary<int, GameObject> cloneList = new Dictionary<int, GameObject>();
            AnimCloneList.Add(cloneList);
        }

        // Indices must exist before OnLoadAnims and the sprite loads, which read them.
        CalculationIndex();

        CalculationCacheAnimIndex();

        if (LayerDatas.Count == 0) return;

        OnLoadAnims();

        OnLoadBackground(midSprite, LayerDatas[_curIndex].Sprite);
        OnLoadBackground(nextSprite, LayerDatas[_nextIndex].Sprite);
        OnLoadBackground(prevSprite, LayerDatas[_prevIndex].Sprite);

        OnLoadRepeats();

        // Positioning runs last because it reads the bounds of the freshly scaled sprites.
        CalculationSegment(dir);

        _isInit = true;
    }

    private void OnRepeat(BackgroundRepeater repeater, bool isRepeatTop, bool isRepeatBottom)
    {
        if (repeater != null)
            repeater.Repeat(isRepeatTop, isRepeatBottom);
    }

    /// <summary>
    /// Called after a wrap. Mid takes the sprite of the side the strip moved toward (next when dir
    /// is negative), which already holds the new current layer's sprite; then next and prev are
    /// reloaded from the new indices.
    /// </summary>
    public void OnUpdateBackground(int dir)
    {
        if (!IsValidate()) return;

        OnLoadAnims();

        OnLoadBackground(midSprite, dir < 0 ? nextSprite.sprite : prevSprite.sprite);
        OnLoadBackground(nextSprite, LayerDatas[_nextIndex].Sprite);
        OnLoadBackground(prevSprite, LayerDatas[_prevIndex].Sprite);

        OnLoadRepeats();

        CalculationSegment(dir);
    }

    private void OnLoadAnims()
    {
        // Hiding runs before loading, so clones a slot no longer needs are detached before the
        // slot's clones are re-parented.
        OnHideUnusedClones();
        OnLoadAnim(midSprite.transform, LayerDatas[_curIndex].AnimSourceList, _curAnimIndex);
        OnLoadAnim(nextSprite.transform, LayerDatas[_nextIndex].AnimSourceList, _nextAnimIndex);
        OnLoadAnim(prevSprite.transform, LayerDatas[_prevIndex].AnimSourceList, _prevAnimIndex);
    }

    private void OnHideUnusedClones()
    {
        for (int i = 0; i < AnimCloneList.Count; i++)
        {
            // Works out which layer owns slot i. A slot that is none of the three gets null, so
            // every clone in it is hidden. Example: with 5 slots and current slot 2, slots 0 and 4
            // are cleared.
            List<GameObject> anims = i == _curAnimIndex ? LayerDatas[_curIndex].AnimSourceList
                : i == _nextAnimIndex ? LayerDatas[_nextIndex].AnimSourceList
                : i == _prevAnimIndex ? LayerDatas[_prevIndex].AnimSourceList : null;

            foreach (KeyValuePair<int, GameObject> target in AnimCloneList[i])
            {
                bool isUsed = anims != null && anims.Exists(a => a != null && a.GetInstanceID() == target.Key);
                // Clones whose source is still in the owning layer's list stay. Others are
                // detached and deactivated but kept in the dictionary for reuse.
                if (isUsed || target.Value == null) continue;
                target.Value.transform.SetParent(null);
                target.Value.SetActive(false);
            }
        }
    }

    private void OnLoadRepeats()
    {
        OnRepeat(midRepeater, LayerDatas[_curIndex].IsLoopTop, LayerDatas[_curIndex].IsLoopBottom);
        OnRepeat(nextRepeater, LayerDatas[_nextIndex].IsLoopTop, LayerDatas[_nextIndex].IsLoopBottom);
        OnRepeat(prevRepeater, LayerDatas[_prevIndex].IsLoopTop, LayerDatas[_prevIndex].IsLoopBottom);
    }

    /// <summary>
    /// Shifts by x without any wrap check.
    /// </summary>
    public virtual void OnSetPosition(float x)
    {
        transform.localPosition += new Vector3(x, 0, 0);
    }

    /// <summary>
    /// Called per step with a signed moveStep. dir gives the travel direction used for wrapping,
    /// and offsetWidth shortens the travel distance.
    /// </summary>
    public virtual void OnUpdatePosition(float moveStep, int dir = -1, float offsetWidth = 0)
    {
        transform.localPosition += new Vector3(moveStep, 0, 0);

        if (!_isUpdatedNext)
        {
            _isUpdatedNext = true;
            // Passes the incoming side's layer index as the slot number, to unpause its
            // SimpleAnimator clones.
            OnSetAnimtionPause(false, dir < 0 ? _nextIndex : _prevIndex);
        }

        // Example: with a width of 10 and offsetWidth 2, a leftward step wraps once x reaches -8
        // or less.
        if (transform.localPosition.x <= -_curBackgroundWidth + offsetWidth && moveStep < 0
             || transform.localPosition.x >= _curBackgroundWidth - offsetWidth && moveStep > 0
         )
        {
            float sourceX = 0;
            // dir * (dir * offsetWidth) equals offsetWidth when dir is 1 or -1, so x resets to
            // offsetWidth.
            transform.localPosition = new Vector3(sourceX + dir * (dir * offsetWidth), transform.localPosition.y, transform.localPosition.z);

            if (LayerDatas.Count > 0)
            {
                // Adding Count - 1 before the modulo keeps the index non-negative. With 4 layers,
                // index 0 moving right becomes 3.
                if (dir > 0) _curIndex = (_curIndex + LayerDatas.Count - 1) % LayerDatas.Count;
                else if (dir < 0) _curIndex = (_curIndex += 1) % LayerDatas.Count;

                if (dir > 0) _curAnimIndex = (_curAnimIndex + AnimCloneList.Count - 1) % AnimCloneList.Count;
                else if (dir < 0) _curAnimIndex = (_curAnimIndex += 1) % AnimCloneList.Count;

                // Neighbour indices are recomputed before OnUpdateBackground reads them.
                CalculationIndex();
                CalculationCacheAnimIndex();
                OnUpdateBackground(dir);

                _isUpdatedNext = false;
            }

            // Fires on every wrap, even when there are no layers.
            if (onMoveComplete != null) onMoveComplete();
        }
    }

    private void CalculationSegment(int dir)
    {
        if (midSprite == null || prevSprite == null || nextSprite == null) return;

        // Places prev and next edge to edge with mid. The gap between centres is the sum of the
        // half widths, divided by this object's x scale to turn world bounds into local units.
        // Half widths 5 and 5 at scale 1 put prev at -10.
        float prevX = -(midSprite.bounds.extents.x + prevSprite.bounds.extents.x) / transform.localScale.x;
        float nextX = (midSprite.bounds.extents.x + nextSprite.bounds.extents.x) / transform.localScale.x;

        // Half the background height in world units. Each sprite's Y is its offset from this,
        // converted back into local units.
        float sourceY = (LayerParallaxManager.BackgroundHeightUnit * transform.localScale.y) / 2f;

        // 현재 배경을 기준으로 이전/다음 배경의 Y 좌표를 배경 높이에서 뺀 나머지 값으로 막는다.
        float prevY = Mathf.Abs((prevSprite.bounds.extents.y) - sourceY) / transform.localScale.y;
        float nextY = Mathf.Abs((nextSprite.bounds.extents.y) - sourceY) / transform.localScale.y;

        float curY = Mathf.Abs((midSprite.bounds.extents.y) - sourceY) / transform.localScale.y;

        midSprite.transform.localPosition = new Vector3(0, curY, midSprite.transform.localPosition.z);
        prevSprite.transform.localPosition = new Vector3(prevX, prevY, prevSprite.transform.localPosition.z);
        nextSprite.transform.localPosition = new Vector3(nextX, nextY, nextSprite.transform.localPosition.z);

        // The width for the next wrap is the centre distance toward the side being moved to.
        if (dir < 0) _curBackgroundWidth = nextSprite.bounds.extents.x + midSprite.bounds.extents.x;
        else _curBackgroundWidth = prevSprite.bounds.extents.x + midSprite.bounds.extents.x;
    }

    /// <summary>
    /// Wraps neighbours around the list. With 3 layers and current 0, prev is 2 and next is 1. With
    /// 1 layer all three are 0. With none, prev is -1.
    /// </summary>
    private void CalculationIndex()
    {
        _prevIndex = _curIndex - 1;
        _nextIndex = _curIndex + 1;

        int count = LayerDatas.Count;

        if (_nextIndex > count - 1)
            _nextIndex = 0;

        if (_prevIndex < 0)
            _prevIndex = count - 1;
    }

    /// <summary>
    /// Same wrapping over slots. Once OnInit has built at least three slots, the three slot indices
    /// differ even when there are fewer layers.
    /// </summary>
    private void CalculationCacheAnimIndex()
    {
        _prevAnimIndex = _curAnimIndex - 1;
        _nextAnimIndex = _curAnimIndex + 1;

        int count = AnimCloneList.Count;

        if (_nextAnimIndex > count - 1)
            _nextAnimIndex = 0;

        if (_prevAnimIndex < 0)
            _prevAnimIndex = count - 1;
    }

    /// <summary>
    /// Scales the renderer so any sprite fills the base background size times the manager's scale
    /// factor. A sprite half the base width gets an x scale of 2 × factor.
    /// </summary>
    private void OnLoadBackground(SpriteRenderer sprRender, Sprite sprite)
    {
        if (sprRender == null || sprite == null) return;
        sprRender.sprite = sprite;
        float scaleFactor = LayerParallaxManager.GetScaleFactor();
        float sprWidth = (LayerParallaxManager.BG_SIZE_BASE_WIDTH / sprite.rect.width) * scaleFactor;
        float sprHeight = (LayerParallaxManager.BG_SIZE_BASE_HEIGHT / sprite.rect.height) * scaleFactor;
        sprRender.transform.localScale = new Vector3(sprWidth, sprHeight, 1);
    }

    /// <summary>
    /// Re-parents this layer's clones under holder, creating any missing clone once per source per
    /// slot.
    /// </summary>
    private void OnLoadAnim(Transform holder, List<GameObject> anims, int index, bool isPauseAnim = false)
    {
        float toFactor = 1.0f;
        // The effective factor is 2, so each clone gets half its source's Y scale and Y position.
        toFactor = 2.0f;

        Dictionary<int, GameObject> cloneList = AnimCloneList[index];

        for (int i = 0; i < anims.Count; i++)
        {
            GameObject source = anims[i];

            if (source == null) continue;

            GameObject targetClone;

            if (!cloneList.TryGetValue(source.GetInstanceID(), out targetClone))
            {
                targetClone = Instantiate(source);
                cloneList.Add(source.GetInstanceID(), targetClone);

                ParticleSystem particle = targetClone.GetComponent<ParticleSystem>();

                if (particle != null)
                {
                    // Hierarchy scaling and local simulation make particles follow the holder's
                    // scale and movement.
                    particle.scalingMode = ParticleSystemScalingMode.Hierarchy;
                    particle.simulationSpace = ParticleSystemSimulationSpace.Local;
                }
            }

            targetClone.transform.SetParent(holder);
            // A clone hidden earlier is reactivated only when not faded out.
            if (!_isFadedOut && !targetClone.activeSelf) targetClone.SetActive(true);

            GameUtil.FixMaterialShader(targetClone, false);

            Vector3 scale = new Vector3(source.transform.localScale.x, source.transform.localScale.y / toFactor, source.transform.localScale.z);
            Vector3 position = new Vector3(source.transform.localPosition.x, source.transform.localPosition.y / toFactor, source.transform.localPosition.z);

            targetClone.transform.localScale = scale;
            targetClone.transform.localPosition = position;
            targetClone.transform.rotation = source.transform.rotation;

            SkeletonAnimation anim = targetClone.GetComponent<SkeletonAnimation>();

            // Each call in this class passes the default, so Spine clones are left valid.
            if (anim != null) anim.IsValid = !isPauseAnim;
        }
    }

    private void OnSetAnimtionPause(bool isPause, int index)
    {
        // Empty caches and out-of-range indices are ignored.
        if (AnimCloneList == null || AnimCloneList.Count == 0 || index > AnimCloneList.Count - 1) return;

        Dictionary<int, GameObject> cloneList = AnimCloneList[index];

        foreach (KeyValuePair<int, GameObject> target in cloneList)
        {
            SimpleAnimator simpl = target.Value.GetComponent<SimpleAnimator>();

            if (simpl != null) simpl.pause = isPause;
        }
    }

    /// <summary>
    /// Applies to clones in every slot, not just the visible ones. Clones whose skeleton lacks
    /// animName are left untouched.
    /// </summary>
    public void OnPlayAnimation(string animName)
    {
        List<Dictionary<int, GameObject>> cloneList = AnimCloneList;

        for (int i = 0, count = cloneList.Count; i < count; i++)
        {
            foreach (KeyValuePair<int, GameObject> target in AnimCloneList[i])
            {
                if (target.Value != null)
                {
                    var skeleton = target.Value.GetComponent<SkeletonAnimation>();
                    if (skeleton != null)
                    {
                        var anim = skeleton.Skeleton.Data.FindAnimation(animName);
                        if (anim != null)
                        {
                            // Only idle loops. After appear, a completed track switches to looping
                            // idle.
                            var isLoop = animName == "idle";
                            skeleton.state.ClearTracks();
                            skeleton.state.SetAnimation(0, animName, isLoop);
                            if (animName == "appear")
                            {
                                // A handler is added on each appear call and stays on the state.
                                skeleton.state.Complete += delegate (Spine.AnimationState state, int trackIndex, int loopCount)
                                {
                                    if (skeleton != null && skeleton.state != null)
                                    {
                                        skeleton.state.SetAnimation(0, "idle", true);
                                    }
                                };
                            }
                        }
                    }
                }
            }
        }
    }

    public void OnFadeIn()
    {
        // The flag makes repeated calls do nothing.
        if (!_isFadedOut) return;

        _isFadedOut = false;
        OnFadeWith(true);
    }

    public void OnFadeOut()
    {
        if (_isFadedOut) return;

        _isFadedOut = true;
        OnFadeWith(false);
    }

    /// <summary>
    /// Sprite renderers fade their alpha over half the transition duration. Any other renderer is
    /// switched on or off at once.
    /// </summary>
    private void OnFadeWith(bool isIn)
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);

        // The tween array is sized from the renderer count on first use, grown when more
        // renderers exist, and reused; running tweens are killed first so two fades never compete.
        if (_tweeners != null && _tweeners.Length > 0)
        {
            foreach (Tweener t in _tweeners) KillTweener(t);
        }
        else
        {
            _tweeners = new Tweener[renderers.Length];
        }

        if (_tweeners.Length < renderers.Length) System.Array.Resize(ref _tweeners, renderers.Length);

        for (int i = 0; i < renderers.Length; i++)
        {
            Renderer renderer = renderers[i];

            if (renderer is SpriteRenderer)
            {
                _tweeners[i] = Utilities.OnFadeSprite((SpriteRenderer)renderer, isIn ? 0 : 1, isIn ? 1 : 0, GameDefine.TRANSITION_DURATION * 0.5f);
            }
            else
            {
                Utilities.SetActive(renderer.gameObject, isIn);
            }
        }
    }

    private void KillTweener(Tweener t)
    {
        if (t != null) t.Kill();
    }

    /// <summary>
    /// OnUpdateBackground needs all three renderers.
    /// </summary>
    private bool IsValidate()
    {
        return prevSprite != null && midSprite != null && nextSprite != null;
    }

    /// <summary>
    /// Releases the layer data and destroys every cached clone. The source objects themselves are
    /// not destroyed here.
    /// </summary>
    public void OnDestroy()
    {
        for (int i = 0, count = LayerDatas.Count; i < count; i++)
        {
            LayerDatas[i].Dispose();
        }

        LayerDatas.Clear();

        for (int i = 0, count = AnimCloneList.Count; i < count; i++)
        {
            foreach (KeyValuePair<int, GameObject> target in AnimCloneList[i])
            {
                Destroy(target.Value);
            }

            AnimCloneList[i].Clear();
        }

        AnimCloneList.Clear();
    }

    /// <summary>
    /// One layer's sprite, the loop flags passed to the repeaters, and the objects cloned onto its
    /// background.
    /// </summary>
    public class LayerData
    {
        public long Id;
        public Sprite Sprite;
        public bool IsLoopTop;
        public bool IsLoopBottom;
        public List<GameObject> AnimSourceList;

        public LayerData()
        {
            Sprite = new Sprite();
            AnimSourceList = new List<GameObject>();
            // 기본값 true
            IsLoopTop = true;
            IsLoopBottom = true;
        }

        public void Dispose()
        {
            // Nulling entries before Clear drops the list's references to the source objects
            // without destroying them.
            for (int i = 0, count = AnimSourceList.Count; i < count; i++)
            {
                AnimSourceList[i] = null;
            }

            AnimSourceList.Clear();
            Sprite = null;
        }
    }
}
