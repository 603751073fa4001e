/*
 * Empty time service whose Setup only calls the base setup.
 */
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;

public class TimeServiceBase : SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
    }
}

public class TimeService : TimeServiceBase
{

}
