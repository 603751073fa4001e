/*
 * Lifts a button into the tutorial layer for the player to press. MoveUp reparents the object and
 * raises its sprite sorting. The click callback registered with TutorialService puts the parent,
 * scale and sorting back, then calls onRestore.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TutorialTargetAnimButton : MonoBehaviour
{
    public string Key;
    public GameObject PointerPosition;

    public AnimButton AnimButton;
    private Vector3 _animOriginalScale;

    private void Start()
    {
        if (AnimButton == null)
        {
            Debug.LogError("AnimButton null");
        }
    }

    public void MoveUp(Action onRestore)
    {
        // The scale is saved before UpdateOriginalScale replaces it, and it is written back on
        // restore.
        _animOriginalScale = AnimButton.OriginalScale;
        var restoreInfo = RestoreTransformInfo.ChangeParent(gameObject, TutorialLayer.Instance.TargetParent);
        AnimButton.UpdateOriginalScale();
        var spriteRenderer = GetComponent<SpriteRenderer>();
        var saveLayer = string.Empty;
        var saveOrder = 0;
        if (spriteRenderer != null)
        {
            saveLayer = spriteRenderer.sortingLayerName;
            saveOrder = spriteRenderer.sortingOrder;
            // The previous layer and order are kept in locals, which the restore callback
            // captures.
            spriteRenderer.sortingLayerName = "Overlay";
            spriteRenderer.sortingOrder = 104;
        }

        Service<TutorialService>.Instance.InitOnClick(AnimButton, () =>
        {
            if (spriteRenderer != null)
            {
                spriteRenderer.sortingOrder = saveOrder;
                spriteRenderer.sortingLayerName = saveLayer;
            }

            AnimButton.OriginalScale = _animOriginalScale;
            restoreInfo.Restore();
            if (onRestore != null)
            {
                onRestore();                
            }
        });
        AnimButton.ForceClickOneTime();
    }
}
