using System;
using uFrame.MVVM;

/// <summary>
/// The lose popups' buttons. The campaign's, the tower's and the dungeon's lose views take back,
/// the gacha and the hero menu themselves (their bases bind those commands); the arena's and the
/// arena friend battle's lose views only send them, and they are taken here the same way: the popup
/// closes and the battle is left for the chosen screen (the arena's view chooses the arena). The strengthen help opens for every lose popup.
/// </summary>
public class BattleLoseController : BattleLoseControllerBase
{
    /// <summary>
    /// The screen the arena friend battle's lose popup leaves for once it has closed (GoContinue).
    /// </summary>
    private Type _screenAfterClose;

    public override void InitializeBattleLose(BattleLoseViewModel viewModel)
    {
        base.InitializeBattleLose(viewModel);
    }

    /// <summary>
    /// The popup is kept and shown again for the next loss: a result shown is one the user has not
    /// continued yet.
    /// </summary>
    public override void ShowBattleResult(BattleEndStatusViewModel viewModel, BattleResultData arg)
    {
        base.ShowBattleResult(viewModel, arg);
        ((BattleLoseViewModel)viewModel).IsRecoverBattle = false;
    }

    /// <summary>
    /// Back leads where the battle came from: for the arena friend battle the social screen, where
    /// the reward of its win goes on to too (BattleRewardView).
    /// </summary>
    public override void HandleBack(BattleLoseViewModel viewModel)
    {
        base.HandleBack(viewModel);
        ClosePopup(viewModel, typeof(SocialScreenViewModel));
    }

    public override void HandleOpenGachaTop(BattleLoseViewModel viewModel)
    {
        base.HandleOpenGachaTop(viewModel);
        ClosePopup(viewModel, typeof(GachaViewModel));
    }

    public override void HandleOpenHeroMenu(BattleLoseViewModel viewModel)
    {
        base.HandleOpenHeroMenu(viewModel);
        ClosePopup(viewModel, typeof(HeroMenuViewModel));
    }

    /// <summary>
    /// The help on strengthening the heroes, with the fee the lose popup asks to continue.
    /// </summary>
    public override void OpenPopUpHelpUserStrengthen(BattleLoseViewModel viewModel)
    {
        base.OpenPopUpHelpUserStrengthen(viewModel);
        Publish(new OpenPopupCommand
        {
            ContentType = typeof(HelpUserStrengthenViewModel),
            OnCreatedViewModel = model =>
            {
                var help = (HelpUserStrengthenViewModel)model;
                help.ContinueFee = viewModel.ValueRecover;
                help.ContinueFeeType = viewModel.CurrencyTypeRecover;
            }
        });
    }

    /// <summary>
    /// Once the popup has closed, the battle is left for the screen its button chose.
    /// </summary>
    public override void GoContinue(BattleEndStatusViewModel viewModel, GoContinueCommand arg)
    {
        base.GoContinue(viewModel, arg);
        if (_screenAfterClose == null)
        {
            return;
        }
        var screen = _screenAfterClose;
        _screenAfterClose = null;
        if (BattleManager.Instance.battleViewModel != null)
        {
            BattleManager.Instance.battleViewModel.Execute(new QuitCommand());
        }
        Publish(new OpenScreenCommand { ContentType = screen, Schedule = true });
    }

    /// <summary>
    /// The arena battle's lose view leaves for the arena itself once its popup has closed.
    /// </summary>
    private void ClosePopup(BattleLoseViewModel viewModel, Type screen)
    {
        BattleType type = viewModel.ResultData.BattleType;
        if (type != BattleType.BattleArenaFriend && type != BattleType.BattlePVP)
        {
            return;
        }
        _screenAfterClose = type == BattleType.BattleArenaFriend ? screen : null;
        Publish(new ClosePopupCommand { ContentViewName = viewModel.ResultData.ViewName });
    }
}
