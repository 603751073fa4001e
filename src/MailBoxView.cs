using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mail box screen: opens on the honor tab, loads its list again when the mails change, marks
/// the tabs that hold mails (Notifications, by MailItemType) and enables the claim-all button while
/// the list holds mails.
/// </summary>
public class MailBoxView : MailBoxViewBase
{
    public Button ClaimAllButton;
    public GameObject[] Notifications;

    public override void AfterBind()
    {
        base.AfterBind();
        OnEvent<RefeshMailCommand>().Subscribe(command =>
        {
            MailBox.ExecuteLoadMailItemWithType(MailBox.CurrentMailType);
        }).AddTo(this);
        MailBox.ExecuteOpenHonorTab();
    }

    public override void EnableButtonClaimAllExecuted(EnableButtonClaimAllCommand command)
    {
        base.EnableButtonClaimAllExecuted(command);
        if (ClaimAllButton != null)
            ClaimAllButton.interactable = true;
    }

    public override void DisableButtonClaimAllExecuted(DisableButtonClaimAllCommand command)
    {
        base.DisableButtonClaimAllExecuted(command);
        if (ClaimAllButton != null)
            ClaimAllButton.interactable = false;
    }

    public override void EnableNotificationExecuted(EnableNotificationCommand command)
    {
        base.EnableNotificationExecuted(command);
        SetNotification(command.Argument, true);
    }

    public override void DisableNotificationExecuted(DisableNotificationCommand command)
    {
        base.DisableNotificationExecuted(command);
        SetNotification(command.Argument, false);
    }

    public override void MailItemsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.MailItemsRemoved(view);
        // Removed rows are destroyed, so a tab loaded again does not keep the rows of the last one.
        Destroy(view.gameObject);
    }

    public void ClaimAll()
    {
        ExecuteClaimAllMail();
    }

    private void SetNotification(MailItemType type, bool enable)
    {
        var index = (int) type;
        if (Notifications != null && index < Notifications.Length && Notifications[index] != null)
            Notifications[index].SetActive(enable);
    }
}
