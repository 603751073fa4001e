using UnityEngine;

/// <summary>
/// Marks the scene object named "FogManager" that holds the fog of a battle background;
/// LayerParallaxManager finds it by name.
/// </summary>
public class FogManager : MonoBehaviour
{
}
