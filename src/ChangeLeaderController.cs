/*
 * Drives a leader-change popup. On init it shows the old and new leaders as hero icons. Confirm
 * calls the yes callback first, and both confirm and close end by publishing a ClosePopupCommand
 * for this popup type.
 */
using UnityEngine;
public class ChangeLeaderController : ChangeLeaderControllerBase {
    public ChangeLeaderController() : 
            base() {
    }

    public override void InitializeChangeLeader(ChangeLeaderViewModel viewModel) {
        base.InitializeChangeLeader(viewModel);
      }

    public override void InitPopupCommon(ChangeLeaderViewModel viewModel, InitPopupCommonCommand arg)
    {
        base.InitPopupCommon(viewModel, arg);
        // Icon view models are created once and then reused, so initializing the popup again only
        // rebinds their Hero values.
        if(viewModel.LeaderIconOld == null)
        {
            viewModel.LeaderIconOld = this.CreateViewModel<HeroIconViewModel>();
         }
        viewModel.LeaderIconOld.Hero = viewModel.LeaderOld;

        if (viewModel.LeaderIconNew == null)
        {
            viewModel.LeaderIconNew = this.CreateViewModel<HeroIconViewModel>();
        }
        viewModel.LeaderIconNew.Hero = viewModel.LeaderNew;

        // Each icon is initialized only after its Hero has been assigned above.
        viewModel.LeaderIconOld.ExecuteOnInitHeroIcon();
        viewModel.LeaderIconNew.ExecuteOnInitHeroIcon();

    }

    public override void ConfirmChangeLeader(ChangeLeaderViewModel viewModel)
    {
        base.ConfirmChangeLeader(viewModel);
        if (viewModel.CallbackYes != null)
        {
            // The callback receives null as its argument, and the close is published whether or
            // not a callback exists.
            viewModel.CallbackYes(null);
        }
        this.Publish(new ClosePopupCommand() { ContentType = typeof(ChangeLeaderViewModel) });
        
    }

    public override void CloseChangeLeader(ChangeLeaderViewModel viewModel)
    {
        base.CloseChangeLeader(viewModel);
        this.Publish(new ClosePopupCommand() { ContentType = typeof(ChangeLeaderViewModel) });
      }
}
