/*
 * Connects the SelectThisTicket command of a MoneyInUse view model to this controller. Initialize
 * sets the command's Action to SelectThisTicketHandler, which casts the sender back to
 * MoneyInUseViewModel and calls SelectThisTicket, an empty method that an override fills in.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class MoneyInUseControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        InitializeMoneyInUse(viewModel as MoneyInUseViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new MoneyInUseViewModel(string.Empty);
    }
    
    public virtual void InitializeMoneyInUse(MoneyInUseViewModel viewModel)
    {
        viewModel.SelectThisTicket.Action = SelectThisTicketHandler;
    }
    
    public virtual void SelectThisTicket(MoneyInUseViewModel viewModel)
    {
    
    }
    
    public virtual void SelectThisTicketHandler(SelectThisTicketCommand command)
    {
         SelectThisTicket(command.Sender as MoneyInUseViewModel);
    }
}
