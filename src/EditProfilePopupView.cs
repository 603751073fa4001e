/*
 * Edits a profile description in a popup: trailing spaces are trimmed when editing ends, and
 * Accept sends the text in an UpdateDescriptionRequest, closing the popup only through dum.
 */
using System;
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM.Services;
using UnityEngine.UI;

public class EditProfilePopupView : EditProfilePopupViewBase {
    public InputField InputField;

    protected override void Start() {
        base.Start();
        InputField.onEndEdit.AddListener((value) =>
        {
            // Drops trailing whitespace only; leading spaces stay.
            InputField.text = value.TrimEnd();
            InputField.ForceLabelUpdate();
        });
    }

    public override void AfterShow() {
        base.AfterShow();
        // Reset on every show, so an earlier accept doesn't carry over; only dum sets it true.
        EditProfilePopup.IsAccept = false;
        InputField.Select();
        InputField.ActivateInputField();
    }
    
    public void Cancel() {
        Publish(new ClosePopupCommand() { ContentType = typeof(EditProfilePopupViewModel) });
    }

    public void Accept() {
        var request = new UpdateDescriptionRequest();
        request.Description = this.InputField.text;
        // The popup stays open until Request invokes dum.
        request.Request(dum, null);
    }

    private void dum() {
        EditProfilePopup.IsAccept = true;
        Publish(new ClosePopupCommand() { ContentType = typeof(EditProfilePopupViewModel) });
    }
}
