/*
 * Extends ticket selection: after the base SelectThisTicket runs, the view model's IsSelect flag
 * is set true.
 */
using UnityEngine;

public class MoneyInUseController : MoneyInUseControllerBase {

    
    
    public MoneyInUseController()
    {
    }
    
    public override void SelectThisTicket(MoneyInUseViewModel viewModel)
    {
        base.SelectThisTicket(viewModel);
        viewModel.IsSelect = true;
    }
}
