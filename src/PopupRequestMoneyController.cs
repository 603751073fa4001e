/*
 * Controller for the request-money popup whose InitializePopupRequestMoney override only calls the
 * base initializer and adds no behavior.
 */
using UnityEngine;

public class PopupRequestMoneyController : PopupRequestMoneyControllerBase {

    
    
    public PopupRequestMoneyController()
    {
    }
    
    public override void InitializePopupRequestMoney(PopupRequestMoneyViewModel viewModel)
    {
        base.InitializePopupRequestMoney(viewModel);
    }
}
