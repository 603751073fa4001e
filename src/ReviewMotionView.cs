/*
 * One motion entry in a review list. It shows or hides itself with Visible, switches a selection
 * marker with IsSelect, and gets a random background tint once it is bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewMotionView : ReviewMotionViewBase
{
    public GameObject ObjSelect;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);
    }

    public override void AfterBind()
    {
        base.AfterBind();

        var image = GetComponent<Image>();
        if (image != null)
        {
            // Each colour channel is at least 0.2, which keeps the tint away from black.
            image.color = new Color(Random.Range(0.2f, 1f), Random.Range(0.2f, 1f), Random.Range(0.2f, 1f));
        }
    }

    public override void IsSelectChanged(bool arg1)
    {
        base.IsSelectChanged(arg1);
        ObjSelect.SetActive(arg1);
    }
}
