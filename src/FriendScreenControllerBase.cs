/*
 * Controller base for the friend screen, routing eight screen-level commands to overridable
 * methods. Initialize binds LoadRaidDeck1, OpenHeroList, Attack, LoadDefaultDeck, SendHonor,
 * LoadRaidDeck2, AddFriend and LoadArenaDeck to their handlers. Each handler casts the command's
 * Sender to FriendScreenViewModel before calling the empty virtual method of the same name. Attack
 * and SendHonor here are bound on the screen's own view model, apart from the like-named row
 * commands in the friend row controller.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class FriendScreenControllerBase : Controller
{
    public FriendScreenControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // Cast comes after base.Initialize and throws for any view model that is not a
        // FriendScreenViewModel.
        InitializeFriendScreen((FriendScreenViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        // This controller sets no command Action on the returned view model until Initialize runs
        // on it.
        return new FriendScreenViewModel(string.Empty);
    }

    public virtual void InitializeFriendScreen(FriendScreenViewModel viewModel)
    {
        viewModel.LoadRaidDeck1.Action = LoadRaidDeck1Handler;
        viewModel.OpenHeroList.Action = OpenHeroListHandler;
        viewModel.Attack.Action = AttackHandler;
        viewModel.LoadDefaultDeck.Action = LoadDefaultDeckHandler;
        viewModel.SendHonor.Action = SendHonorHandler;
        // Raid decks 1 and 2 have separate commands and handlers, each forwarding to its own
        // overridable method.
        viewModel.LoadRaidDeck2.Action = LoadRaidDeck2Handler;
        viewModel.AddFriend.Action = AddFriendHandler;
        viewModel.LoadArenaDeck.Action = LoadArenaDeckHandler;
    }

    public virtual void LoadRaidDeck1(FriendScreenViewModel viewModel)
    {
    }

    public virtual void OpenHeroList(FriendScreenViewModel viewModel)
    {
    }

    public virtual void Attack(FriendScreenViewModel viewModel)
    {
    }

    public virtual void LoadDefaultDeck(FriendScreenViewModel viewModel)
    {
    }

    public virtual void SendHonor(FriendScreenViewModel viewModel)
    {
    }

    public virtual void LoadRaidDeck2(FriendScreenViewModel viewModel)
    {
    }

    public virtual void AddFriend(FriendScreenViewModel viewModel)
    {
    }

    public virtual void LoadArenaDeck(FriendScreenViewModel viewModel)
    {
    }

    public virtual void LoadRaidDeck1Handler(LoadRaidDeck1Command command)
    {
        // A Sender of another type becomes null here and is passed to LoadRaidDeck1 unchecked.
        LoadRaidDeck1(command.Sender as FriendScreenViewModel);
    }

    public virtual void OpenHeroListHandler(OpenHeroListCommand command)
    {
        OpenHeroList(command.Sender as FriendScreenViewModel);
    }

    public virtual void AttackHandler(AttackCommand command)
    {
        Attack(command.Sender as FriendScreenViewModel);
    }

    public virtual void LoadDefaultDeckHandler(LoadDefaultDeckCommand command)
    {
        LoadDefaultDeck(command.Sender as FriendScreenViewModel);
    }

    public virtual void SendHonorHandler(SendHonorCommand command)
    {
        SendHonor(command.Sender as FriendScreenViewModel);
    }

    public virtual void LoadRaidDeck2Handler(LoadRaidDeck2Command command)
    {
        LoadRaidDeck2(command.Sender as FriendScreenViewModel);
    }

    public virtual void AddFriendHandler(AddFriendCommand command)
    {
        AddFriend(command.Sender as FriendScreenViewModel);
    }

    public virtual void LoadArenaDeckHandler(LoadArenaDeckCommand command)
    {
        LoadArenaDeck(command.Sender as FriendScreenViewModel);
    }
}
