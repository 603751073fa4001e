/*
 * Subclasses the generated reward controller base without adding any behavior.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

public class PassBonusRewardController : PassBonusRewardControllerBase
{

}
