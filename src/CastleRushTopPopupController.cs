/*
 * Controls the castle rush top popup, which records whether it was opened for moving in or moving
 * out and runs the matching success callback when it closes. Close publishes ClosePopupCommand
 * with an AfterClose step that triggers the Callback command, so the stored callback runs only
 * after the popup has closed. Cancel closes without that step.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;


public class CastleRushTopPopupController : CastleRushTopPopupControllerBase
{
	public override void InitializeCastleRushTopPopup(CastleRushTopPopupViewModel viewModel)
	{
		base.InitializeCastleRushTopPopup(viewModel);
	}

	public override void InitPopupCommon(CastleRushTopPopupViewModel viewModel, InitPopupCommonCommand arg)
	{
		base.InitPopupCommon(viewModel, arg);

        // A HeroAnim view model is created only the first time; later inits keep the existing one.
        if (viewModel.HeroAnim == null)
        {
            viewModel.HeroAnim = this.CreateViewModel<HeroAnimationViewModel>();
        }
        else
        {
            viewModel.HeroAnim = viewModel.HeroAnim;
        }
	}

	public override void OpenCastleRush(CastleRushTopPopupViewModel viewModel)
	{
		base.OpenCastleRush(viewModel);

        // Opening castle rush goes through Close, so the move callback still fires.
        viewModel.ExecuteClose();
	}

	public override void Cancel(CastleRushTopPopupViewModel viewModel)
	{
		base.Cancel(viewModel);

		Publish(new ClosePopupCommand { ContentType = typeof(CastleRushTopPopupViewModel) });
	}

	public override void Close(CastleRushTopPopupViewModel viewModel)
	{
		base.Close(viewModel);

		Publish(new ClosePopupCommand
		{
			ContentType = typeof(CastleRushTopPopupViewModel),
			AfterClose = vm =>
			{
				viewModel.ExecuteCallback();
			},
		});
	}

	public override void Callback(CastleRushTopPopupViewModel viewModel)
	{
		base.Callback(viewModel);

		// IsMoveIn, set by MoveIn or MoveOut, picks which callback runs; a null callback is
		// skipped.
		var callback = viewModel.IsMoveIn ? viewModel.MoveInSuccess : viewModel.MoveOutSuccess; 

        if (callback != null)
        {
            callback();
        }
	}

	public override void MoveIn(CastleRushTopPopupViewModel viewModel)
	{
		base.MoveIn(viewModel);

        viewModel.IsMoveIn = true;
	}

	public override void MoveOut(CastleRushTopPopupViewModel viewModel)
	{
		base.MoveOut(viewModel);

        viewModel.IsMoveIn = false;
	}
}
