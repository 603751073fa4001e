/*
 * Story controller with no members of its own beyond its base class.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Zallero.Zip.Controllers;

public class StoryController : StoryControllerBase
{
}
