/*
 * A system service whose Setup only runs the base setup.
 */
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.EventSystems;

public class InitialServiceBase : SystemServiceMonoBehavior  {
    
    
    public override void Setup()
    {
        base.Setup();
    }
}
