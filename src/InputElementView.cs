/*
 * Overrides the submit-input handler with an empty body, so the command does nothing in this view.
 */
using UnityEngine;
using uFrame.MVVM.Views;

public class InputElementView : InputElementViewBase
{
	public override void SubmitInputExecuted(SubmitInputCommand command)
	{
	}
}
