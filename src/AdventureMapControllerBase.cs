/*
 * Routes the adventure map view model's commands to overridable methods. Initialize casts the view
 * model and binds the LoadAllMissionComplete, LoadAllMission, MoveToChapter and LoadDataChapter
 * actions to handlers. Each handler passes the command's Sender on to a matching virtual method,
 * which does nothing here.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

public class AdventureMapControllerBase : uFrame.MVVM.Controller
{
    public AdventureMapControllerBase () {}
    public override void Initialize (ViewModel viewModel) {
        base.Initialize (viewModel);

        // A direct cast, so a view model of any other type throws here.
        InitializeAdventureMap( (AdventureMapViewModel)viewModel );
    }

    public override ViewModel CreateEmpty () {
        return new AdventureMapViewModel(string.Empty);
    }

    public virtual void InitializeAdventureMap ( AdventureMapViewModel viewModel ) {
		
        viewModel.LoadAllMissionComplete.Action = LoadAllMissionCompleteHandler;
        viewModel.LoadAllMission.Action = LoadAllMissionHandler;
        viewModel.MoveToChapter.Action = MoveToChapterHandler;
        viewModel.LoadDataChapter.Action = LoadDataChapterHandler;
    }

    public virtual void LoadAllMissionComplete ( AdventureMapViewModel viewModel ) {
    }

    public virtual void MoveToChapter ( AdventureMapViewModel viewModel ) {
    }

    public virtual void LoadDataChapter ( AdventureMapViewModel viewModel ) {
    }

    public virtual void LoadAllMissionCompleteHandler(LoadAllMissionCompleteCommand command) {
        // Sender is cast with as, so a sender of another type reaches the method as null.
        this.LoadAllMissionComplete(command.Sender as AdventureMapViewModel);
    }
    public virtual void LoadAllMissionHandler(LoadAllMissionCommand command) {
        // Only this command carries data, and its Argument is forwarded unchanged.
        this.LoadAllMission(command.Sender as AdventureMapViewModel, command.Argument);
    }
    public virtual void MoveToChapterHandler(MoveToChapterCommand command) {
        this.MoveToChapter(command.Sender as AdventureMapViewModel);
    }
    public virtual void LoadDataChapterHandler(LoadDataChapterCommand command) {
        this.LoadDataChapter(command.Sender as AdventureMapViewModel);
    }

    public virtual  void LoadAllMission (AdventureMapViewModel viewModel, long arg) {}
}
