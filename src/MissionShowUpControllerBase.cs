/*
 * Routes the mission popup view model's StartMission, BackToMap and LoadMissionShowUp commands to
 * overridable methods. Initialize casts the view model and binds the three actions. Each handler
 * passes the command's Sender, cast with as, to a virtual method that is empty here.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

public class MissionShowUpControllerBase : uFrame.MVVM.Controller
{
    public MissionShowUpControllerBase () {}
    public override void Initialize (ViewModel viewModel) {
        base.Initialize (viewModel);

        // A direct cast, so a view model of any other type throws here.
        InitializeMissionShowUp( (MissionShowUpViewModel)viewModel );
    }

    public override ViewModel CreateEmpty () {
        // Builds a fresh MissionShowUpViewModel with an empty string argument.
        return new MissionShowUpViewModel(string.Empty);
    }

    public virtual void InitializeMissionShowUp ( MissionShowUpViewModel viewModel ) {
		
        viewModel.StartMission.Action = StartMissionHandler;
        viewModel.BackToMap.Action = BackToMapHandler;
        viewModel.LoadMissionShowUp.Action = LoadMissionShowUpHandler;
    }

    public virtual void StartMission ( MissionShowUpViewModel viewModel ) {
    }

    public virtual void BackToMap ( MissionShowUpViewModel viewModel ) {
    }

    public virtual void LoadMissionShowUp ( MissionShowUpViewModel viewModel ) {
    }

    public virtual void StartMissionHandler(StartMissionCommand command) {
        this.StartMission(command.Sender as MissionShowUpViewModel);
    }
    public virtual void BackToMapHandler(BackToMapCommand command) {
        this.BackToMap(command.Sender as MissionShowUpViewModel);
    }
    public virtual void LoadMissionShowUpHandler(LoadMissionShowUpCommand command) {
        this.LoadMissionShowUp(command.Sender as MissionShowUpViewModel);
    }

}
