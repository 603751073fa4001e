/*
 * Handles the point exchange popup: closing it, and running a hero exchange that, once finished,
 * closes the popup and reloads the castle rush screen.
 */
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;

public class SevenKnightPointPopupController : SevenKnightPointPopupControllerBase
{
    public override void InitializeSevenKnightPointPopup(SevenKnightPointPopupViewModel viewModel)
    {
        base.InitializeSevenKnightPointPopup(viewModel);
    }

    public override void Close(SevenKnightPointPopupViewModel viewModel)
    {
        base.Close(viewModel);

        uFrameKernel.Instance.Publish(new ClosePopupCommand { ContentType = typeof(SevenKnightPointPopupViewModel) });
    }

    public override void Exchange(SevenKnightPointPopupViewModel viewModel)
    {
        base.Exchange(viewModel);

        var action = new ExchangeHeroAction();

        action.Execute(() =>
        {
            viewModel.ExecuteClose();
            // CastleRushScreen is set by the screen controller when it opens this popup, and it
            // must be set by the time the exchange completes.
            viewModel.CastleRushScreen.ExecuteReloadInfo();
        });
    }
}
