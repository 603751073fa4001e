/*
 * Controller subclass with only an empty constructor; all behavior comes from its base.
 */
using UnityEngine;

public class PopupMoneyUseController : PopupMoneyUseControllerBase {

    
    
    public PopupMoneyUseController()
    {
    }
}
