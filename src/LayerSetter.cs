/*
 * Moves this object's renderer to the configured sorting layer and order on Start, and restores
 * the previous layer and order when the component is destroyed.
 */
using System;
using UnityEngine;

public class LayerSetter : MonoBehaviour {

    public string LayerName = "Overlay";
    public int LayerOrder = 200;

    Action _onRestore;

    void Start()
    {
        var render = GetComponent<Renderer>();

        var originalLayerName = string.Empty;
        var originalLayerOrder = 0;

        if (render != null)
        {

            originalLayerName = render.sortingLayerName;
            originalLayerOrder = render.sortingOrder;

            render.sortingLayerName = LayerName;
            render.sortingOrder = LayerOrder;
        }

        // The closure captures the values read before the change; without a renderer it does
        // nothing.
        _onRestore = () =>
        {
            if(render != null)
            {
                render.sortingLayerName = originalLayerName;
                render.sortingOrder = originalLayerOrder;
            }
        };
    }

    void OnDestroy()
    {
        if(_onRestore != null)
        {
            _onRestore();
        }
    }

}
