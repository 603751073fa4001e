using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the plain (non-uFrame) view behaviours, with the image and visibility helpers that
/// other views call as ViewHandler.SetImage and ViewHandler.SetActive.
/// </summary>
public class ViewHandler : MonoBehaviour
{
    /// <summary>
    /// A null sprite is assigned too, clearing the image.
    /// </summary>
    public static void SetImage(Image image, Sprite sprite)
    {
        if (image != null)
        {
            image.sprite = sprite;
        }
    }

    /// <summary>
    /// Activates or deactivates the component's object, only when that changes its state.
    /// </summary>
    public static void SetActive(Component target, bool active)
    {
        if (target != null && target.gameObject.activeSelf != active)
        {
            target.gameObject.SetActive(active);
        }
    }
}
