/*
 * Runs an input dialog whose fields come from child views. It keeps the InputField of each child
 * added or removed, and when LockUntilFinishInput is set it checks every frame and shows
 * LockSubmit until every tracked field has text. Cancel and submit first close the popup and then
 * run the view model's callback, and submit passes a list copy of Inputs.
 */
using UnityEngine;
using uFrame.MVVM.Views;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using System.Linq;
using uFrame.MVVM.ViewModels;

public class InputDialogView : InputDialogViewBase
{
	public TextMeshProUGUI TmpCancel;
	public TextMeshProUGUI TmpSumit;
	public GameObject LockSubmit;
    /// <summary>
    /// One InputField per added child view, found through GetComponentInChildren.
    /// </summary>
    private List<InputField> _listInput = new List<InputField>();

    public override void InputsAdded(ViewBase view)
    {
        base.InputsAdded(view);
        _listInput.Add(view.GetComponentInChildren<InputField>());
    }
    public override void InputsRemoved(ViewBase view)
    {
        // Removed from the tracking list before the child object is destroyed.
        _listInput.Remove(view.GetComponentInChildren<InputField>());
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }
    public override void TextSumitChanged(string arg1)
	{
		if (TmpSumit != null)
		{
			TmpSumit.text = arg1;
		}
	}

	public override void TextCancelChanged(string arg1)
	{
		if (TmpCancel != null)
		{
			TmpCancel.text = arg1;
		}
	}

    public override void Update()
    {
        base.Update();
        if (InputDialog.LockUntilFinishInput)
        {
            // An empty list counts as finished, so LockSubmit is hidden when there are no inputs.
            bool isFinish = true;
            foreach (var input in _listInput)
            {
                if (string.IsNullOrEmpty(input.text))
                {
                    isFinish = false;
                    break;
                }
            }
            ViewBase.SetActive(LockSubmit, !isFinish);
        }
    }

    public void OnCancelClick()
	{
		this.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(InputDialogViewModel),
			AfterClose = (vm) =>
		   {
			   if (InputDialog.CallbackCancel != null)
			   {
				   InputDialog.CallbackCancel();
			   }
		   }
		});

	}
	public void OnSubmitClick()
	{
		this.Publish(new ClosePopupCommand()
		{
			ContentType = typeof(InputDialogViewModel),
			AfterClose = (vm) =>
		   {
			   if (InputDialog.CallbackSubmit != null)
			   {
				   // ToList gives the callback its own list of the inputs.
				   InputDialog.CallbackSubmit(InputDialog.Inputs.ToList());
			   }
		   }
		});

	}
}
