/// <summary>
/// Base behaviour for a plain pop-up. Showing unlocks input, and hiding restores the lock and then
/// runs AfterClose, so a pop-up that the callback shows keeps its unlock.
/// </summary>
public class PopupSystemController : PopupSystemControllerBase
{
    public PopupSystemController()
    {

    }
    public override void InitializePopupSystem(PopupSystemViewModel viewModel)
    {
        base.InitializePopupSystem(viewModel);
    }
    public override void ShowPopupSystem(PopupSystemViewModel viewModel)
    {
        base.ShowPopupSystem(viewModel);
        viewModel.Visible = true;
        EventSystemManager.Instance.ForceUnlock();
    }
    public override void HidePopupSystem(PopupSystemViewModel viewModel)
    {
        base.HidePopupSystem(viewModel);
        EventSystemManager.Instance.ResumeLock();
        viewModel.Visible = false;

        // AfterClose runs after Visible is false, so a callback that opens another pop-up is not
        // hidden again by this call.
        if (viewModel.AfterClose != null)
        {
            viewModel.AfterClose();
        }
    }
}
