/*
 * Popup controller whose InitializePopupCommon override only calls the base initializer and adds
 * nothing else.
 */
using UnityEngine;

public class PopupCommonController : PopupCommonControllerBase {

    
    
    public PopupCommonController()
    {
    }
    
    public override void InitializePopupCommon(PopupCommonViewModel viewModel)
    {
        base.InitializePopupCommon(viewModel);
    }
}
