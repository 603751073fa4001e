/*
 * Popup view that mirrors three view model properties into UI elements. Title and message go into
 * two Text fields, and the force-update flag selects a state on an ObjectSwitcher.
 */
using UnityEngine;
using uFrame.Attributes;
using UnityEngine.UI;
public class UpdateAppPopupView : UpdateAppPopupViewBase
{
    public Text txtTitle;
    public Text txtMessage;
    /// <summary>
    /// The three public fields must be assigned on the component, because the change handlers
    /// dereference them without null checks.
    /// </summary>
    public ObjectSwitcher forceUpdateSwitcher;
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    public override void Bind()
    {
        base.Bind();
    }
    #region Event Handlers


    public override void TitleChanged(string arg1)
    {
        base.TitleChanged(arg1);
        this.txtTitle.text = arg1;
    }
    public override void MessageChanged(string arg1)
    {
        base.MessageChanged(arg1);
        this.txtMessage.text = arg1;
    }
    public override void ForceUpdateChanged(bool arg1)
    {
        base.ForceUpdateChanged(arg1);
        // A true value selects the switcher state "ForceUpdate", and false selects "Normal". These
        // names must match states the switcher knows.
        this.forceUpdateSwitcher.Switch(arg1 ? "ForceUpdate" : "Normal");
    }
    #endregion

    #region Aggregated Events


    #endregion

    #region Commands



    #endregion

}
