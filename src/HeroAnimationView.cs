/*
 * Shows a hero's Spine skeleton and keeps it in step with its view model's commands. The three
 * load commands (hero, master animation and default animation) all end in OnLoadSkeleton.
 * OnLoadSkeleton records each requested id on pushLoadStack and asks AssetManager for the skeleton
 * data. The load callback binds only the id on top of that stack and releases every other result.
 * Once a skeleton is bound, skin, animation, tint, pause and sorting commands act on it, while an
 * unload command or OnDestroy gives back the reference kept in _skeletonReferenceId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using Spine.Unity;
using Spine;

public partial class HeroAnimationView : HeroAnimationViewBase {

    /// <summary>
    /// index of end spine in hero's skin
    /// </summary>
    public const int SPINE_BLOCK = 3;

    /// <summary>
    /// Id of the skeleton currently bound to the component. A value of 0 means none, which lets
    /// unload and destroy skip releasing, and lets the next load of any id take the full load path.
    /// </summary>
    protected long _animationId;

    /// <summary>
    /// Spine animation
    /// </summary>
    [Tooltip("Spine animation")]
    [Header("Component that load hero animaion")]
    public SkeletonAnimation skeleton;

    /// <summary>
    /// Optional. OnChangeLayer gives it the same sorting layer and order as the skeleton's
    /// renderer, so both draw together.
    /// </summary>
    [Tooltip("Group attribute of hero animation")]
    public Canvas canvasAttribute;

    /// <summary>
    /// call back when load complete
    /// </summary>
    public Action OnLoadCompletedCallback;

    /// <summary>
    /// False from the moment a new load is requested until its callback binds the data. During that
    /// time, a repeated request for the same id does not touch the skin of a skeleton that is not
    /// built yet.
    /// </summary>
    private bool _isLoaded = false;
    /// <summary>
    /// Requested ids, newest on top. A load callback whose id is not on top is stale, and its data
    /// is released. After a bind, the stack holds only the bound id.
    /// </summary>
    Stack<long> pushLoadStack = new Stack<long>();
    /// <summary>
    /// Reference handle delivered with the loaded data. It is passed back to UnloadSkeleton
    /// together with _animationId.
    /// </summary>
    private long _skeletonReferenceId;

    protected override void InitializeViewModel(ViewModel model) {
        base.InitializeViewModel(model);
    }
    public override void Bind() {
        base.Bind();
    }
    public override void AfterBind() {
        base.AfterBind();
    }
    public override void VisibleChanged(bool arg1) {
    }

    public override void OnLoadAnimationExecuted(OnLoadAnimationCommand command) {
        HeroBase heroBase = command.Argument;

        // With nothing to load or nowhere to show it, completion is still reported, so whatever
        // waits on the load complete command still runs.
        if (heroBase == null || skeleton == null) {
            ExecuteOnLoadComplete();
            return;
        }

        this.HeroAnimation.HeroBase = heroBase;
        // Only heroes with a master animator load a skeleton; otherwise completion is reported at
        // once. The icon init below runs in both cases.
        if (heroBase.HeroBaseAttr.MasterAnimator != null) {
			
			OnLoadSkeleton(heroBase.CurrentSpine, heroBase.CurrentSkinName);
		
		} else { 
			ExecuteOnLoadComplete();
		}

        this.HeroAnimation.ExecuteOnInitHeroIcon();
    }

    public override void OnLoadMasterAnimationExecuted(OnLoadMasterAnimationCommand command) {
        base.OnLoadMasterAnimationExecuted(command);
        if (command.Argument == null || skeleton == null) {
            return;
        }
 
        // Clearing HeroBase makes later skin changes set the skin on the loaded skeleton instead
        // of loading another spine from the hero's list (see OnChangeSkinExecuted).
        HeroAnimation.HeroBase = null;
        OnLoadSkeleton(command.Argument.ResourceId, command.Argument.SkinName);
    }

    public override void OnLoadDefaultAnimationExecuted(OnLoadDefaultAnimationCommand command) {
        base.OnLoadDefaultAnimationExecuted(command);
        if (command.Argument == null || skeleton == null) {
            return;
        }
        
        // As in the master animation path, HeroBase is cleared so skin changes stay on this
        // skeleton.
        HeroAnimation.HeroBase = null;
        OnLoadSkeleton(command.Argument.MasterAnimation, command.Argument.MasterHeroSkin);
    }

    public virtual void OnLoadSkeleton(long animationId, string skinName) {
        // Id 0 is treated as no animation: an error is logged and completion is reported without
        // loading.
        if (animationId == 0) {
            Debug.LogError("hero animation = 0");
            ExecuteOnLoadComplete();
            return;
        }

        // The same id is already bound or in flight, so no new load starts. Only the sorting is
        // reapplied, and the skin too if the skeleton has finished loading.
        if (_animationId == animationId) {
            /// call back to HeroAnimationViewModel
            HeroAnimation.ExecuteOnChangeLayerRender(new SkeletonLayerOrder() {
                LayerName = GameDefine.SORTING_LAYER_SCREEN,
                OrderInLayer = GameDefine.ORDER_OF_SKELETON
            });

            // same when load finish
            if (_isLoaded) {
                HeroAnimation.CurrentSpineIndex = GetSpineIndex(skinName);
                HeroAnimation.ExecuteOnChangeSkin(skinName);
            }

            // This id becomes the newest request, so a pending load of another id is stale.
            if (pushLoadStack.Count == 0 || pushLoadStack.Peek() != animationId) {
                pushLoadStack.Push(animationId);
            }

            HeroAnimation.ExecuteOnLoadComplete();
            return;
        }

        // Runs when AssetManager delivers data. Example: requests for A then B leave the stack as
        // A, B. A's callback sees B on top, releases A's reference and returns. B's callback binds
        // B and leaves the stack holding only B.
        System.Action<long, SkeletonDataAsset> callback = (refId, skeletonDataAsset) =>
        {
            long recentlyAnimationID = animationId;
            if (pushLoadStack.Count > 0) {
                recentlyAnimationID = pushLoadStack.Peek();
            }

            if (skeletonDataAsset != null && skeleton != null) {

                if (animationId != recentlyAnimationID) {
                    // Textures are cleared only when no other reference to this skeleton remains,
                    // so other users of the same data keep theirs.
                    if (!AssetLoaderManager.Instance.IsReferenceSkeleton(animationId)) {
                        GameUtil.ClearSkeletonTexture(skeleton.gameObject);
                    }
                    AssetManager.Instance.UnloadSkeleton(animationId, refId);
                    return;
                }

                // The view is already bound to this id, so the extra reference from this load is
                // released.
                if (_animationId == animationId) {
                    AssetManager.Instance.UnloadSkeleton(animationId, refId);
                    return;
                }

                // Here animationId is the newest request and differs from the bound id, so a
                // previously bound skeleton (any nonzero id) is unloaded first through the view
                // model.
                if (_animationId != recentlyAnimationID && _animationId != 0) {
                    HeroAnimation.ExecuteOnUnloadAnimation();
                }
                _skeletonReferenceId = refId;
                _animationId = animationId;
                skeleton.skeletonDataAsset = skeletonDataAsset;

                // Initialize(true) rebuilds the skeleton from the new data asset; the state and
                // skin calls below work on that rebuilt skeleton.
                this.skeleton.Initialize(true);

                // Starts the looping idle animation on track 0.
                this.skeleton.state.SetAnimation(0, "idle", true);

                // The spine index is set before the skin change, so OnChangeSkinExecuted finds it
                // equal and sets the skin instead of loading again.
                HeroAnimation.CurrentSpineIndex = GetSpineIndex(skinName);

                HeroAnimation.ExecuteOnChangeSkin(skinName);

                HeroAnimation.ExecuteOnChangeLayerRender(new SkeletonLayerOrder() {
                    LayerName = GameDefine.SORTING_LAYER_SCREEN,
                    OrderInLayer = GameDefine.ORDER_OF_SKELETON
                });

                HeroAnimation.ExecuteOnLoadComplete();

                this.skeleton.state.Complete += OnSkeletonAnimationComplete;

                _isLoaded = true;

                GameUtil.FixMaterialShader(skeleton.gameObject, true);

                // After a successful bind the stack keeps only the bound id, so older pending
                // callbacks still fail the stale check.
                pushLoadStack.Clear();
                pushLoadStack.Push(animationId);
            } else {
                // Missing data or a destroyed skeleton still reports completion, and the previous
                // binding stays in place.
                HeroAnimation.ExecuteOnLoadComplete();
            }
        };

        _isLoaded = false;
        pushLoadStack.Push(animationId);

        // QueueOnLoad selects the asynchronous loader; both loaders take the same callback.
        if (HeroAnimation.QueueOnLoad) {
            AssetManager.Instance.LoadSkeletonWithReferenceAsync(animationId, callback);
        } else {
            AssetManager.Instance.LoadSkeletonWithReference(animationId, callback);
        }
    }

    public override void OnUnloadAnimationExecuted(OnUnloadAnimationCommand command) {
        base.OnUnloadAnimationExecuted(command);

        if (!IsValidate()) {
            return;
        }

        // Nothing is bound, so there is no reference to release.
        if (_animationId <= 0) {
            return;
        }

        AssetManager.Instance.UnloadSkeleton(_animationId, _skeletonReferenceId);
        if (!AssetLoaderManager.Instance.IsReferenceSkeleton(_animationId)) {
            GameUtil.ClearSkeletonTexture(skeleton.gameObject);
        }
        // Dropping the asset and zeroing the id means the next load of this same id takes the full
        // load path.
        skeleton.skeletonDataAsset = null;
        _animationId = 0;
        // The object is hidden unless the view model handles activation itself;
        // OnLoadCompleteExecuted checks the same flag before showing it again.
        if (!HeroAnimation.IsDisableSelfActive) {
            Utilities.SetActive(this.gameObject, false);
        }
    }

    /// <summary>
    /// Detaches the completion handler that is added when a skeleton is bound.
    /// </summary>
    public virtual void OnRemoveSkeletonEvent() {
        if (!IsValidate()) {
            return;
        }

        skeleton.state.Complete -= OnSkeletonAnimationComplete;
    }


    /// <summary>
    /// Forwards each finished animation to the view model, passing the animation state's string
    /// form.
    /// </summary>
    private void OnSkeletonAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount) {
        HeroAnimation.ExecuteOnAnimationComplete(state.ToString());
    }

    public override void OnLoadCompleteExecuted(OnLoadCompleteCommand command) {
        if (OnLoadCompletedCallback != null) {
            OnLoadCompletedCallback();
        }

        // The object is shown only when the skeleton is usable and self activation is not
        // disabled.
        if (IsValidate() && !HeroAnimation.IsDisableSelfActive) {
            Utilities.SetActive(this.gameObject, true);
        }
    }

    public override void OnChangeLayerRenderExecuted(OnChangeLayerRenderCommand command) {
        base.OnChangeLayerRenderExecuted(command);

        // An empty layer name falls back to the screen layer and the skeleton order.
        if (string.IsNullOrEmpty(command.Argument.LayerName)) {
            OnChangeLayer(GameDefine.SORTING_LAYER_SCREEN, GameDefine.ORDER_OF_SKELETON);
        } else {
            OnChangeLayer(command.Argument.LayerName, command.Argument.OrderInLayer);
        }
    }

    public virtual void OnChangeLayer(string layerName, int order) {
        if (!IsValidate()) {
            return;
        }

        skeleton.GetComponent<MeshRenderer>().sortingLayerName = layerName;
        skeleton.GetComponent<MeshRenderer>().sortingOrder = order;

        if (canvasAttribute != null) {
            canvasAttribute.sortingLayerName = layerName;
            canvasAttribute.sortingOrder = order;
        }
    }

    /// <summary>
    /// On destroy the skeleton reference is released, and the textures and the data asset are
    /// dropped.
    /// </summary>
    protected override void OnDestroy() {
        base.OnDestroy();
        if (!IsValidate()) {
            return;
        }

        // An id of 0 means no skeleton is bound and no reference is held.
        if (_animationId <= 0) {
            return;
        }
        
        AssetManager.Instance.UnloadSkeleton(_animationId, _skeletonReferenceId);
        if (!AssetLoaderManager.Instance.IsReferenceSkeleton(_animationId)) {
            GameUtil.ClearSkeletonTexture(skeleton.gameObject, true);
        }
        skeleton.skeletonDataAsset = null;
    }

    public override void OnChangeSkinExecuted(OnChangeSkinCommand command) {
        base.OnChangeSkinExecuted(command);
        if (command == null) {
            return;
        }

        if (!IsValidate()) {
            return;
        }

        // The name is lower-cased first, so Spine and the skin-number parsing both receive the
        // lower-case form.
        string skinName = command.Argument.ToLower();

        var newSpineIndex = GetSpineIndex(skinName);
        // A different spine index means the skin lives in another skeleton asset. With a hero set,
        // that spine is loaded with the skin. Without one (master or default animation), the skin
        // is set on the current skeleton.
        if (newSpineIndex != HeroAnimation.CurrentSpineIndex) {
			
            HeroAnimation.CurrentSpineIndex = newSpineIndex;

            if (HeroAnimation.HeroBase != null) {
                OnLoadSkeleton(HeroAnimation.HeroBase.GetSpineByIndex(newSpineIndex), skinName);
            } else {
                skeleton.skeleton.SetSkin(skinName);
            }
        } else {
            skeleton.skeleton.SetSkin(skinName);
        }
	
    }

    public override void OnChangeAnimationExecuted(OnChangeAnimationCommand command) {
        base.OnChangeAnimationExecuted(command);
        if (command.Argument == null) {
            return;
        }

        if (!IsValidate()) {
            return;
        }

        string animationName = command.Argument;
        // Only idle and walk loop. Every other animation plays once on track 0, replacing the
        // current one, and then raises the completion event.
        bool loop = (animationName == "idle" || animationName == "walk");
        skeleton.state.SetAnimation(0, animationName, loop);
    }


    public override void OnTintColorExecuted(OnTintColorCommand command) {
        base.OnTintColorExecuted(command);
        if (command == null) {
            return;
        }

        if (!IsValidate()) {
            return;
        }

        skeleton.skeleton.SetColor(command.Argument);
    }

    /// <summary>
    /// Checks both the component and its runtime skeleton, which stays null until a data asset has
    /// been initialized.
    /// </summary>
    public virtual bool IsValidate() {

        return (skeleton != null && skeleton.skeleton != null);
    }

    public override void OnPauseAnimationExecuted(OnPauseAnimationCommand command) {
        base.OnPauseAnimationExecuted(command);

        if (!IsValidate()) {
            return;
        }

        // A true argument pauses by marking the component not valid; false makes it valid again.
        skeleton.IsValid = !command.Argument;
    }

    /// <summary>
    /// Each run of SPINE_BLOCK (3) skin numbers shares one spine. Example: number 3 gives (3-1)/3 =
    /// 0, number 4 gives 1 and number 7 gives 2. A null or empty name gives (0-1)/3, which is 0
    /// under integer division.
    /// </summary>
    public static int GetSpineIndex(string skinName) {
        // skin's number start from index 1, so need - 1		
        return (GetSkinNumber(skinName) - 1) / SPINE_BLOCK;
    }

    public static int GetSkinNumber(string skinName) {
        if (string.IsNullOrEmpty(skinName)) {
            return 0;
        }

        var number = 0;

        try {
            // The number is everything after the first two characters. A name shorter than two
            // characters throws ArgumentOutOfRangeException, and a non-numeric rest throws
            // FormatException, which is rethrown to the caller.
            number = int.Parse(skinName.Substring(2, skinName.Length - 2));
        } catch (Exception) {
            throw;
        }


        return number;
    }
}
