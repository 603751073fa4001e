/*
 * Sizes and offsets the layers so that lower indexes get a smaller share of the given height.
 */
using UnityEngine;
public class TowerParalax : MonoBehaviour
{
    public const float Delta = 0.25f;

    public RectTransform Total;
    public RectTransform[] Layers;

    public void SetHeigh(float high)
    {
        int max = Layers.Length - 1;
        for (int i = max; i >= 0; i--)
        {
            var layer = Layers[i];
            // Layer i scales by 1 - (max - i) × 0.25. With four layers, that is 0.25, 0.5, 0.75
            // and 1 for indexes 0 to 3. MoveTo uses the same factors for the downward offset.
            float layerHigh = high * (1 - ((max - i) * Delta));
            layer.sizeDelta = new Vector2(layer.sizeDelta.x, layerHigh);
        }
    }

    public void MoveTo(float high)
    {
        int max = Layers.Length - 1;
        for (int i = max; i >= 0; i--)
        {
            var layer = Layers[i];
            layer.anchoredPosition = new Vector2(0, -high * (1 - ((max - i) * Delta)));
        }
    }
}
