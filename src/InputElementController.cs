/*
 * Controller for input elements whose two overrides, InitializeInputElement and SubmitInput, only
 * call the base class and add nothing else.
 */
using UnityEngine;

public class InputElementController : InputElementControllerBase {

    
    
    public InputElementController()
    {
    }
    
    public override void InitializeInputElement(InputElementViewModel viewModel)
    {
        base.InitializeInputElement(viewModel);
    }
    
    public override void SubmitInput(InputElementViewModel viewModel)
    {
        base.SubmitInput(viewModel);
    }
}
