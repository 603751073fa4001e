using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class InputPopupSystemView : InputPopupSystemViewBase
{
	/// <summary>
	/// Add all other UI member fields here that you bind to, then set their value in the Data Changed command...
	/// </summary>
    public InputField _InputField;


    /// <summary>
    /// This should always be called when Data is loaded
    /// </summary>
    public override void DataChanged(string arg1)
    {
        base.DataChanged(arg1);

        // Empty data leaves the field's current text untouched instead of clearing it.
        if(_InputField == null || string.IsNullOrEmpty(arg1))
            return;

        _InputField.text = arg1;
    }

    /// <summary>
    /// This is when the player commits to the input..
    /// </summary>
    public override void SubmitInputExecuted(SubmitInputCommand command)
    {
        base.SubmitInputExecuted(command);

        if(_InputField == null)
            return;

        // Enter is the caller's callback and receives the typed text; with ClearAfterCall set it
        // is dropped after one call, so later submits send nothing.
        if(InputPopupSystem.Enter != null)
        {
            InputPopupSystem.Enter(_InputField.text);

            if(InputPopupSystem.ClearAfterCall)
                InputPopupSystem.Enter = null; 
        }
    }
}
