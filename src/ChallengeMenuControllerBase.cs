/*
 * Connects the challenge menu's four commands (castle rush, lobby, raid, arena) to handlers. Each
 * handler recovers the sending view model and calls an empty virtual method of the same name.
 * Subclasses override those methods to act; until then, executing any command has no effect.
 */
using uFrame.MVVM;

public class ChallengeMenuControllerBase : Controller
{
    public ChallengeMenuControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeChallengeMenu(((ChallengeMenuViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new ChallengeMenuViewModel(string.Empty);
    }

    public virtual void InitializeChallengeMenu(ChallengeMenuViewModel viewModel)
    {
        // Each command's Action points to the handler below, so a subclass overriding
        // InitializeChallengeMenu must call this base version or these handlers are never
        // attached.
        viewModel.OpenCastleRush.Action = OpenCastleRushHandler;
        viewModel.OpenLobby.Action = OpenLobbyHandler;
        viewModel.OpenRaid.Action = OpenRaidHandler;
        viewModel.OpenArena.Action = OpenArenaHandler;
    }

    public virtual void OpenCastleRush(ChallengeMenuViewModel viewModel)
    {

    }

    public virtual void OpenLobby(ChallengeMenuViewModel viewModel)
    {

    }

    public virtual void OpenRaid(ChallengeMenuViewModel viewModel)
    {

    }

    public virtual void OpenArena(ChallengeMenuViewModel viewModel)
    {

    }

    public virtual void OpenCastleRushHandler(OpenCastleRushCommand command)
    {
        OpenCastleRush(command.Sender as ChallengeMenuViewModel);
    }

    public virtual void OpenLobbyHandler(OpenLobbyCommand command)
    {
        OpenLobby(command.Sender as ChallengeMenuViewModel);
    }

    public virtual void OpenRaidHandler(OpenRaidCommand command)
    {
        OpenRaid(command.Sender as ChallengeMenuViewModel);
    }

    public virtual void OpenArenaHandler(OpenArenaCommand command)
    {
        OpenArena(command.Sender as ChallengeMenuViewModel);
    }
}
