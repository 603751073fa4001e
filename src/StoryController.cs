using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

/// <summary>
/// Adds nothing to its generated base class.
/// </summary>
public class StoryController : StoryControllerBase
{
}
