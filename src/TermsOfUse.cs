/*
 * Terms-of-use panel whose close and OK buttons hide it and then invoke an optional callback set
 * by its owner.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TermsOfUse : MonoBehaviour
{
    public WebViewElement WebViewElement;

    public Action OnClickCloseAction
    {
        get;
        set;
    }

    public Action OnClickOkAction
    {
        get;
        set;
    }

    public void OnClickClose()
    {
        // All three handlers ignore clicks while BaseRequest.IsInRetry is set.
        if (BaseRequest.IsInRetry)
        {
            return;
        }

        // Hidden before the callback runs, so a callback that re-activates the panel leaves it
        // visible.
        gameObject.SetActive(false);

        if (OnClickCloseAction != null)
        {
            OnClickCloseAction();
        }
    }

    public void OnClickTermsOfUse()
    {
        if (BaseRequest.IsInRetry)
        {
            return;
        }

        WebViewElement.Show(1);
    }

    public void OnClickOk()
    {
        if (BaseRequest.IsInRetry)
        {
            return;
        }

        gameObject.SetActive(false);

        if (OnClickOkAction != null)
        {
            OnClickOkAction();
        }
    }
}
