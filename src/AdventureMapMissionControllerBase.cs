/*
 * Routes a mission marker view model's LoadMissionData and OnClickMission commands to overridable
 * methods. Initialize casts the view model and binds both actions, and each handler passes the
 * command's Sender, cast with as, to a virtual method that does nothing here.
 */
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

public class AdventureMapMissionControllerBase : uFrame.MVVM.Controller
{
    public AdventureMapMissionControllerBase () {}
    public override void Initialize (ViewModel viewModel) {
        base.Initialize (viewModel);

        // A direct cast, so a view model of any other type throws here.
        InitializeAdventureMapMission( (AdventureMapMissionViewModel)viewModel );
    }

    public override ViewModel CreateEmpty () {
        return new AdventureMapMissionViewModel(string.Empty);
    }

    public virtual void InitializeAdventureMapMission ( AdventureMapMissionViewModel viewModel ) {
		
        viewModel.LoadMissionData.Action = LoadMissionDataHandler;
        viewModel.OnClickMission.Action = OnClickMissionHandler;
    }

    public virtual void LoadMissionData ( AdventureMapMissionViewModel viewModel ) {
    }

    public virtual void OnClickMission ( AdventureMapMissionViewModel viewModel ) {
    }

    public virtual void LoadMissionDataHandler(LoadMissionDataCommand command) {
        this.LoadMissionData(command.Sender as AdventureMapMissionViewModel);
    }
    public virtual void OnClickMissionHandler(OnClickMissionCommand command) {
        this.OnClickMission(command.Sender as AdventureMapMissionViewModel);
    }
}
