/*
 * Base controller that binds the CharAbsorb command of a SoulStrengThenViewModel to an empty hook
 * a subclass can override. Initialize casts the view model and wires the command, and the handler
 * forwards the sender to the hook.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class SoulStrengThenControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeSoulStrengThen((SoulStrengThenViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new SoulStrengThenViewModel(string.Empty);
    }

    public virtual void InitializeSoulStrengThen(SoulStrengThenViewModel viewModel)
    {
        viewModel.CharAbsorb.Action = CharAbsorbHandler;
    }

    public virtual void CharAbsorb(SoulStrengThenViewModel viewModel)
    {
    }

    public virtual void CharAbsorbHandler(CharAbsorbCommand command)
    {
        // The as cast gives the hook null when the sender has another type.
        CharAbsorb(command.Sender as SoulStrengThenViewModel);
    }
}
