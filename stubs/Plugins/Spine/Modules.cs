// Replacement of the Spine runtime for Unity, its render separator module (namespace
// Spine.Unity.Modules): splits a skeleton's drawing into parts at chosen slots. A plain stand-in: the
// parts are child objects that draw nothing.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity.Modules
{
    public class SkeletonRenderSeparator : MonoBehaviour
    {
        public SkeletonRenderer SkeletonRenderer { get; set; }
        public List<SkeletonPartsRenderer> partsRenderers = new List<SkeletonPartsRenderer>();
    }

    public class SkeletonPartsRenderer : MonoBehaviour
    {
        public static SkeletonPartsRenderer NewPartsRendererGameObject(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            return go.AddComponent<SkeletonPartsRenderer>();
        }
    }
}
