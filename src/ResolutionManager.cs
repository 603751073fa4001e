using UnityEngine;

/// <summary>
/// Converts positions given in pixels of the game's design screen (GameDefine.CANVAS_HEIGHT high,
/// as wide as the device's aspect makes it; (0, 0) at its bottom left) into world units of the
/// battle camera at its default position.
/// </summary>
public class ResolutionManager : Singleton<ResolutionManager>
{
    /// <summary>
    /// Orthographic size of a camera that sets none (Unity's default).
    /// </summary>
    const float DefaultOrthographicSize = 5f;

    public float height = GameDefine.CANVAS_HEIGHT;

    /// <summary>
    /// Width of the design screen in pixels.
    /// </summary>
    public float width
    {
        get { return height * Screen.width / Screen.height; }
    }

    public Vector2 ConvertFromVectorPixelsToVectorUnit(Vector2 pixels)
    {
        Camera camera = Camera.main;
        float halfHeightUnit = camera != null ? camera.orthographicSize : DefaultOrthographicSize;
        float unitsPerPixel = halfHeightUnit * 2f / height;
        Vector3 center = GameDefine.CameraPositionDefault;
        return new Vector2(center.x + (pixels.x - width / 2f) * unitsPerPixel,
            center.y + (pixels.y - height / 2f) * unitsPerPixel);
    }
}
