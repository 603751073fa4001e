/*
 * Routes the strengthen-help popup's buttons. Hero menu, gacha and back each just publish a
 * command closing this popup, while continue defers to the generated base class.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;

public class HelpUserStrengthenController : HelpUserStrengthenControllerBase
{

    public override void InitializeHelpUserStrengthen(HelpUserStrengthenViewModel viewModel)
    {
        base.InitializeHelpUserStrengthen(viewModel);
    }

    /// <summary>
    /// Only closes the popup; this method opens no other screen itself.
    /// </summary>
    public override void OnHeroMenu(HelpUserStrengthenViewModel viewModel)
    {
        base.Publish(new ClosePopupCommand()
        {
            ContentType = typeof (HelpUserStrengthenViewModel)
        });
    }

    public override void OnGachaTop(HelpUserStrengthenViewModel viewModel)
    {
        base.Publish(new ClosePopupCommand()
        {
            ContentType = typeof (HelpUserStrengthenViewModel)
        });
    }

    /// <summary>
    /// Unlike the other three buttons, this one does not publish the close command here.
    /// </summary>
    public override void OnContinue(HelpUserStrengthenViewModel viewModel)
    {
        base.OnContinue(viewModel);
    }

    public override void OnBack(HelpUserStrengthenViewModel viewModel)
    {
        base.Publish(new ClosePopupCommand()
        {
            ContentType = typeof (HelpUserStrengthenViewModel)
        });
    }
}
