/*
 * Shows a misc user item's name and quantity, or an empty name and 0 when the item is null.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine.UI;


public class UserMiscView : UserMiscViewBase
{
	public Text LbName;
	public Text LbNumber;

    public override void UserMiscChanged(UserMisc arg1)
    {
        if (arg1 != null)
        {
            LbName.text = arg1.Master.Name;
            LbNumber.text = arg1.Quantity.ToString();
        }
        else
        {
            LbName.text = string.Empty;
            LbNumber.text = "0";
        }
    }
}
