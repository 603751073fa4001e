/*
 * Switches scene objects between a Focus and a Default layer through Utilities.SetLayerOnAll. It
 * also switches the main camera's culling mask between the two serialized masks. List overloads
 * set the mask once and then relayer each target. Window mode also turns off the far and near
 * cameras and makes the main camera clear to solid black. _isInWindowMode makes entering and
 * leaving happen once each, while the layer and mask still change on every call.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraLayerFilter : MonoBehaviour
{
    public const string FOCUS_LAYER = "Focus";
    public const string BATTLE_LAYER = "HeroBattle";
    public const string DEFAULT_LAYER = "Default";

    public LayerMask focusLayer;
    public LayerMask defaultLayer;

    public Camera mainCamera;
    public Camera farCamera;
	public Camera nearCamera;

    bool _isInWindowMode;

    /// <summary>
    /// Sets the focus mask once, then moves each target into the Focus layer without touching the
    /// mask again.
    /// </summary>
    public void SetFocus(List<GameObject> targets)
    {
        mainCamera.cullingMask = focusLayer;
        for(int i = 0, size = targets.Count; i < size; ++i)
            SetFocus(targets[i], true);
    }

    public void SetDefault(List<GameObject> targets)
    {
        mainCamera.cullingMask = defaultLayer;
        for (int i = 0, size = targets.Count; i < size; ++i)
            SetDefault(targets[i]);
    }

    /// <summary>
    /// With isCulling false only the target's layer changes. A null target still lets the mask
    /// change.
    /// </summary>
    public void SetFocus(GameObject target, bool isCulling = false)
    {
		if (isCulling)
            mainCamera.cullingMask = focusLayer;
        if (target != null)
            Utilities.SetLayerOnAll(target, LayerMask.NameToLayer(FOCUS_LAYER));
    }

    public void SetDefault(GameObject target, bool isCulling = false)
    {
		if (isCulling)
			mainCamera.cullingMask = defaultLayer;
        if (target != null)
            Utilities.SetLayerOnAll(target, LayerMask.NameToLayer(DEFAULT_LAYER));
    }

    void Awake()
    {
        
    }

    public void SetColorFilterMode(List<GameObject> targets)
    {
        SetFocus(targets);
    }

    public void SetDefaultFilterMode(List<GameObject> targets)
    {
        SetDefault(targets);
    }

    /// <summary>
    /// The target is refocused on every call, but the cameras are switched only when entering
    /// window mode from outside it.
    /// </summary>
    public void SetWindowModeOn(GameObject target)
    {
        SetFocus(target, true);

        if (_isInWindowMode)
            return;
        
        farCamera.enabled = false;
        nearCamera.enabled = false;

        mainCamera.backgroundColor = Color.black;
        mainCamera.clearFlags = CameraClearFlags.SolidColor;

        _isInWindowMode = true;
    }

    public void SetWindowModeOff(GameObject target)
    {
        SetDefault(target, true);

        if (!_isInWindowMode)
            return;
        
        farCamera.enabled = true;
        nearCamera.enabled = true;

        // With clear flags Nothing the main camera doesn't clear, so the re-enabled far and near
        // cameras show behind it.
        mainCamera.backgroundColor = Color.black;
        mainCamera.clearFlags = CameraClearFlags.Nothing;

        _isInWindowMode = false;
    }
}
