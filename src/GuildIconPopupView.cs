/*
 * Handles the icon picker's hide and refresh commands. After hiding, a one-shot AfterClose
 * callback on the view model is invoked and then cleared. On each UI update, the accept button is
 * enabled only when the selected icon differs from the current one.
 */
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class GuildIconPopupView : GuildIconPopupViewBase
{
    //Add UI references here

    //UI Reference (do not delete this comment)
    public AnimButton AcceptButton;

    public override ViewBase ListIconCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void HidePopUpExecuted(HidePopUpCommand command)
    {
        base.HidePopUpExecuted(command);
        OnClosePopup();
    }

    void OnClosePopup()
    {
        if (GuildIconPopup.AfterClose != null)
        {
            GuildIconPopup.AfterClose();
            // Clearing it after the call stops a later close from running the same callback again.
            GuildIconPopup.AfterClose = null;
        }
    }

    public override void UpdateUiExecuted(UpdateUiCommand command)
    {
        base.UpdateUiExecuted(command);
        // If SelectedIcon equals CurrentIcon, for example both are 7, Interactable is false.
        AcceptButton.Interactable = !(GuildIconPopup.SelectedIcon == GuildIconPopup.CurrentIcon);
    }
}
