/*
 * Runs the guild reward popup. Close publishes a close for this popup type. LoadList empties
 * ListReward and refills it from GuildService's reward list through a coroutine that UniRx drives,
 * adding one row per step.
 */
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

public class GuildRewardPopupController : GuildRewardPopupControllerBase
{
    public GuildRewardPopupController()
    {
    }

    public override void InitializeGuildRewardPopup(GuildRewardPopupViewModel viewModel)
    {
        base.InitializeGuildRewardPopup(viewModel);
    }

    public override void Close(GuildRewardPopupViewModel viewModel)
    {
        base.Close(viewModel);
        uFrameKernel.Instance.Publish(new ClosePopupCommand()
        {
            ContentType = typeof(GuildRewardPopupViewModel)
        });
    }

    public override void LoadList(GuildRewardPopupViewModel viewModel)
    {
        base.LoadList(viewModel);
        // Clearing first keeps repeated LoadList calls from stacking duplicate rows.
        viewModel.ListReward.Clear();

        // Subscribing is what starts the coroutine; the empty handler ignores its result.
        Observable.FromCoroutine(() => loadListEnumerator(viewModel)).Subscribe(_ =>
        {
        });
    }

    private IEnumerator loadListEnumerator(GuildRewardPopupViewModel viewModel)
    {
        foreach (MasterGuildReward reward in Service<GuildService>.Instance.GetListGuildReward())
        {
            GuildRewardRowViewModel row = this.CreateViewModel<GuildRewardRowViewModel>();
            row.Reward = reward;
            viewModel.ListReward.Add(row);
            // Yielding after each row spreads row creation over successive steps instead of
            // building the whole list at once.
            yield return null;
        }

        yield return null;
    }
}
