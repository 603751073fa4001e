using UnityEngine;

/// <summary>
/// The behaviour on the common scene's root canvas; its RectTransform is the full screen that
/// screen rectangles are measured against.
/// </summary>
public class CommonScene : MonoBehaviour
{
    private static CommonScene _instance;

    public static CommonScene Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
