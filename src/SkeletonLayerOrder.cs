/*
 * A value pair of a layer name and an order number; as a struct it is copied on assignment.
 */
using UnityEngine;

public struct SkeletonLayerOrder {
    public string LayerName;
    public int OrderInLayer;
}
