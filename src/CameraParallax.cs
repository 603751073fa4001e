using UnityEngine;

/// <summary>
/// Behaviour of the battle's main camera: while it is on and IsCheckBound is set, it keeps the
/// camera's view inside BattleViewBounds, the bounds of the ground layer that LayerParallaxManager
/// hands it after each wave move.
/// </summary>
public class CameraParallax : MonoBehaviour
{
    public bool IsCheckBound = true;

    private bool _isOn = true;

    public Bounds BattleViewBounds { get; set; }

    public void TurnOffCameraParallax()
    {
        _isOn = false;
    }

    private void LateUpdate()
    {
        if (!_isOn || !IsCheckBound || BattleViewBounds.size == Vector3.zero)
        {
            return;
        }
        var cam = GetComponent<Camera>();
        if (cam == null || !cam.orthographic)
        {
            return;
        }
        float halfWidth = cam.orthographicSize * cam.aspect;
        Vector3 pos = transform.position;
        float min = BattleViewBounds.min.x + halfWidth;
        float max = BattleViewBounds.max.x - halfWidth;
        pos.x = min > max ? BattleViewBounds.center.x : Mathf.Clamp(pos.x, min, max);
        transform.position = pos;
    }
}
