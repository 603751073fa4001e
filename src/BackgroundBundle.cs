/*
 * Holds three inspector-assigned textures, one each for background, ground and foreground layers.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundBundle : MonoBehaviour
{
    public Texture2D BackgroundLayer;
    public Texture2D GroundLayer;
    public Texture2D FrontgroundLayer;
}
