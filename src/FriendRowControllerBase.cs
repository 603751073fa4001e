/*
 * Controller base for one row in a friend list. On Initialize it binds seven row commands to
 * handler methods: deny, attack, home, delete sending, delete, accept and send honor. Each handler
 * recovers the row's view model from the command's Sender and passes it to a matching empty
 * virtual method. Subclasses override those methods to supply behavior, while the binding stays
 * here.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class FriendRowControllerBase : Controller
{
    public FriendRowControllerBase()
    {
    }

    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The cast throws for a view model that is not a FriendRowViewModel.
        InitializeFriendRow((FriendRowViewModel) viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new FriendRowViewModel(string.Empty);
    }

    public virtual void InitializeFriendRow(FriendRowViewModel viewModel)
    {
        // Runs for each row view model passed to Initialize, so every row's commands point at this
        // controller's handlers.
        viewModel.Deny.Action = DenyHandler;
        viewModel.Attack.Action = AttackHandler;
        viewModel.Home.Action = HomeHandler;
        viewModel.DeleteSending.Action = DeleteSendingHandler;
        viewModel.Delete.Action = DeleteHandler;
        viewModel.Accept.Action = AcceptHandler;
        viewModel.SendHonor.Action = SendHonorHandler;
    }

    public virtual void Deny(FriendRowViewModel viewModel)
    {
    }

    public virtual void Attack(FriendRowViewModel viewModel)
    {
    }

    public virtual void Home(FriendRowViewModel viewModel)
    {
    }

    public virtual void DeleteSending(FriendRowViewModel viewModel)
    {
    }

    public virtual void Delete(FriendRowViewModel viewModel)
    {
    }

    public virtual void Accept(FriendRowViewModel viewModel)
    {
    }

    public virtual void SendHonor(FriendRowViewModel viewModel)
    {
    }

    public virtual void DenyHandler(DenyCommand command)
    {
        // Sender identifies which row raised the command. If it is not a FriendRowViewModel, the
        // as cast hands null to Deny.
        Deny(command.Sender as FriendRowViewModel);
    }

    public virtual void AttackHandler(AttackCommand command)
    {
        Attack(command.Sender as FriendRowViewModel);
    }

    public virtual void HomeHandler(HomeCommand command)
    {
        Home(command.Sender as FriendRowViewModel);
    }

    public virtual void DeleteSendingHandler(DeleteSendingCommand command)
    {
        // DeleteSending and Delete are separate commands, each forwarding to its own overridable
        // method.
        DeleteSending(command.Sender as FriendRowViewModel);
    }

    public virtual void DeleteHandler(DeleteCommand command)
    {
        Delete(command.Sender as FriendRowViewModel);
    }

    public virtual void AcceptHandler(AcceptCommand command)
    {
        Accept(command.Sender as FriendRowViewModel);
    }

    public virtual void SendHonorHandler(SendHonorCommand command)
    {
        SendHonor(command.Sender as FriendRowViewModel);
    }
}
