// Replacement of the Spine runtime for Unity (namespace Spine.Unity): the skeleton data asset, the
// renderer and animation behaviours, and SkeletonUtility. A plain stand-in that draws nothing (see
// Runtime.cs); SkeletonAnimation plays its AnimationState each frame, unless something else updates it.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public class AtlasAsset : ScriptableObject
    {
        public TextAsset atlasFile;
        public Material[] materials = new Material[0];

        public Atlas GetAtlas()
        {
            // Spine reads the atlas file and keeps the Atlas it builds; this stub returns a new,
            // empty Atlas on each call.
            return new Atlas();
        }
    }

    public class SkeletonDataAsset : ScriptableObject
    {
        public TextAsset skeletonJSON;
        public AtlasAsset[] atlasAssets = new AtlasAsset[0];
        public float scale = 0.01f;
        private SkeletonData _skeletonData;

        /// <summary>The skeleton file is not read: the data names no bones, slots, skins or animations.</summary>
        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (_skeletonData == null)
            {
                _skeletonData = new SkeletonData { Name = name };
            }
            return _skeletonData;
        }

        public void Preload()
        {
        }

        public SkeletonData LoadSkeleton()
        {
            return GetSkeletonData(true);
        }

        public void Clear()
        {
            _skeletonData = null;
        }

        public void Dispose()
        {
            _skeletonData = null;
        }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public List<Slot> separatorSlots = new List<Slot>();
        [System.NonSerialized] public Skeleton skeleton;
        [System.NonSerialized] public bool valid;

        public SkeletonDataAsset SkeletonDataAsset
        {
            get { return skeletonDataAsset; }
        }

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        /// <summary>False stops the skeleton from being updated.</summary>
        public bool IsValid
        {
            get { return valid; }
            set { valid = value; }
        }

        public virtual void Awake()
        {
            Initialize(false);
        }

        /// <summary>Builds the skeleton from the data asset; with overwrite, builds it again.</summary>
        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            skeleton = null;
            valid = false;
            if (skeletonDataAsset == null)
            {
                return;
            }
            SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
            if (data == null)
            {
                return;
            }
            valid = true;
            skeleton = new Skeleton(data);
            if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default")
            {
                skeleton.SetSkin(initialSkinName);
            }
        }

        /// <summary>
        /// Empty in this stub; in Spine it rebuilds the skeleton's mesh each frame.
        /// </summary>
        public virtual void LateUpdate()
        {
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        [System.NonSerialized] public AnimationState state;
        public float timeScale = 1;
        public bool loop;
        [SerializeField] private string _animationName;

        /// <summary>While true, this behaviour does not update itself: its owner calls Update(delta) and LaterUpdate.</summary>
        public bool IsUseExternalUpdate { get; set; }

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public string AnimationName
        {
            get
            {
                if (!valid)
                {
                    return _animationName;
                }
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.Name;
            }
            set
            {
                _animationName = value;
                if (valid && !string.IsNullOrEmpty(value))
                {
                    state.SetAnimation(0, value, loop);
                }
                else if (valid)
                {
                    state.ClearTrack(0);
                }
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (valid && !overwrite)
            {
                return;
            }
            base.Initialize(overwrite);
            state = null;
            if (!valid)
            {
                return;
            }
            state = new AnimationState(skeletonDataAsset.GetSkeletonData(false));
            if (!string.IsNullOrEmpty(_animationName))
            {
                state.SetAnimation(0, _animationName, loop);
            }
        }

        protected virtual void Update()
        {
            if (!IsUseExternalUpdate)
            {
                Update(Time.deltaTime);
            }
        }

        public void Update(float deltaTime)
        {
            if (!valid)
            {
                return;
            }
            deltaTime *= timeScale;
            skeleton.Update(deltaTime);
            state.Update(deltaTime);
            state.Apply(skeleton);
        }

        public void LaterUpdate()
        {
        }
    }

    public class SkeletonUtilityBone : MonoBehaviour
    {
        public enum Mode
        {
            Follow,
            Override
        }

        public SkeletonUtility skeletonUtility;
        public Bone bone;
        public Mode mode;
    }

    public class SkeletonUtility : MonoBehaviour
    {
        public SkeletonAnimation skeletonAnimation;

        private void Awake()
        {
            if (skeletonAnimation == null)
            {
                skeletonAnimation = GetComponent<SkeletonAnimation>();
            }
        }

        /// <summary>A child object "SkeletonUtility-Root" for the skeleton's first bone, or null with no bones.</summary>
        public GameObject SpawnRoot(SkeletonUtilityBone.Mode mode, bool pos, bool rot, bool sca)
        {
            Skeleton skeleton = skeletonAnimation == null ? null : skeletonAnimation.Skeleton;
            if (skeleton == null || skeleton.Bones.Count == 0)
            {
                return null;
            }
            var root = new GameObject("SkeletonUtility-Root");
            root.transform.SetParent(transform, false);
            return SpawnBone(skeleton.Bones[0], root.transform, mode, pos, rot, sca);
        }

        public GameObject SpawnBone(Bone boneItem, Transform parent, SkeletonUtilityBone.Mode mode, bool pos, bool rot, bool sca)
        {
            var go = new GameObject(boneItem.Data.Name);
            go.transform.SetParent(parent, false);
            var utilityBone = go.AddComponent<SkeletonUtilityBone>();
            utilityBone.skeletonUtility = this;
            utilityBone.bone = boneItem;
            utilityBone.mode = mode;
            return go;
        }
    }
}
