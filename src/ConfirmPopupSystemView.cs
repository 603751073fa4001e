/*
 * Sets the captions of a confirm popup's yes and no buttons from view-model text. It falls back to
 * localized defaults when the text is null or empty, and marks both buttons always interactable
 * once startup runs.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ConfirmPopupSystemView : ConfirmPopupSystemViewBase
{
    public TextMeshProUGUI TmpYes;
    public TextMeshProUGUI TmpNo;
    public AnimButton YesButton;
    public AnimButton NoButton;

    protected override void Start()
    {
        base.Start();

        YesButton.AlwaysInteractable = true;
        NoButton.AlwaysInteractable = true;
    }

    public override void TextYesChanged(string arg1)
    {
        base.TextYesChanged(arg1);

        // Null and "" both take the fallback key.
        if(string.IsNullOrEmpty(arg1))
            arg1 = Localize.Get("YES_BUTTON");

        TmpYes.text = arg1;
    }

    public override void TextNoChanged(string arg1)
    {
        base.TextNoChanged(arg1);


        if(string.IsNullOrEmpty(arg1))
            arg1 = Localize.Get("TEXT_CANCEL");

        TmpNo.text = arg1;
    }
}
