/*
 * Tool-tip commands: OpenToolTipCommand carries a message and a Unity Vector3 position, and
 * CloseToolTipCommand carries nothing.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
public class OpenToolTipCommand : ViewModelCommand
{

    private string _Message;
    public Vector3 Position;

    public string Message
    {
        get { return _Message; }
        set { _Message = value; }
    }
}
public class CloseToolTipCommand : ViewModelCommand
{

}
