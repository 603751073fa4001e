/*
 * Controller base for the friend hero screen, built on HeroBoxContainerController rather than the
 * plain Controller. Initialize lets the parent class run its own setup first. It then binds four
 * commands to handlers: LoadAnim, LoadListHeroEquip, OnStart and LoadListSkill. Each handler
 * recovers the screen view model from the command's Sender and calls an empty virtual method for
 * subclasses to override.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class FriendHeroScreenControllerBase : HeroBoxContainerController
{
    public FriendHeroScreenControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        // Parent setup runs before the cast, and the cast throws if the view model is not a
        // FriendHeroScreenViewModel.
        base.Initialize(viewModel);
        InitializeFriendHeroScreen((FriendHeroScreenViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        // No command gets its Action from this controller until Initialize runs on the returned
        // view model.
        return new FriendHeroScreenViewModel(string.Empty);
    }

    public virtual void InitializeFriendHeroScreen(FriendHeroScreenViewModel viewModel)
    {
        viewModel.LoadAnim.Action = LoadAnimHandler;
        viewModel.LoadListHeroEquip.Action = LoadListHeroEquipHandler;
        viewModel.OnStart.Action = OnStartHandler;
        viewModel.LoadListSkill.Action = LoadListSkillHandler;
    }

    public virtual void LoadAnim(FriendHeroScreenViewModel viewModel)
    {
    }

    public virtual void LoadListHeroEquip(FriendHeroScreenViewModel viewModel)
    {
    }

    public virtual void OnStart(FriendHeroScreenViewModel viewModel)
    {
    }

    public virtual void LoadListSkill(FriendHeroScreenViewModel viewModel)
    {
    }

    public virtual void LoadAnimHandler(LoadAnimCommand command)
    {
        // Sender is cast with as, so a sender of another type reaches LoadAnim as null.
        LoadAnim(command.Sender as FriendHeroScreenViewModel);
    }

    public virtual void LoadListHeroEquipHandler(LoadListHeroEquipCommand command)
    {
        LoadListHeroEquip(command.Sender as FriendHeroScreenViewModel);
    }

    public virtual void OnStartHandler(OnStartCommand command)
    {
        OnStart(command.Sender as FriendHeroScreenViewModel);
    }

    public virtual void LoadListSkillHandler(LoadListSkillCommand command)
    {
        LoadListSkill(command.Sender as FriendHeroScreenViewModel);
    }
}
