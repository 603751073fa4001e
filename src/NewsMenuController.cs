/*
 * Concrete news menu controller; adds nothing to NewsMenuControllerBase.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

public class NewsMenuController : NewsMenuControllerBase
{
	
}
