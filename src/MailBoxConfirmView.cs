/*
 * Shows a mail-box confirmation popup whose two text labels follow the bound view model's feature
 * and reward names, and offers a Close action that asks the kernel to dismiss the topmost layer.
 */
using uFrame.Attributes;
using UnityEngine.UI;
using UnityEngine;

using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
#region Namespace

#endregion

public class MailBoxConfirmView : MailBoxConfirmViewBase 
{
    public UnityEngine.UI.Text TxtFeatureName;

    public UnityEngine.UI.Text TxtRewardName;
    /// <summary>
    /// Called by the base binding whenever the feature name changes, and the label must be assigned
    /// for the write to succeed.
    /// </summary>
    public override void FeatureNameChanged(string arg1)
    {
        TxtFeatureName.text = arg1;
    }

    public override void RewardNameChanged(string arg1)
    {
        TxtRewardName.text = arg1;
    }
    #region Main Class - Creates, and initializes view model properties.

	protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model)
	{
		base.InitializeViewModel (model);
    }

#endregion
    #region Binding

	public override void Bind()
	{
		base.Bind ();
    }
    #endregion
    #region Event Handlers
    public void Close()
    {
        // Publishes rather than closing itself, so whatever handles CloseTopLayerCommand decides
        // which layer goes.
        uFrameKernelExtensions.Publish(global::uFrame.Kernel.uFrameKernel.Instance, new CloseTopLayerCommand());
    }
    #endregion
}
