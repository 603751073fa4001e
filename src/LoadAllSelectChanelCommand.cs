/*
 * Empty plain class, not a ViewModelCommand; an instance carries no data.
 */
using UniRx;
using UnityEngine;

public class LoadAllSelectChanelCommand
{
    public LoadAllSelectChanelCommand()
    {
    }
}
