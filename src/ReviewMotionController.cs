/*
 * Controller for review motion entries; its initialization runs only the base setup.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;

public partial class ReviewMotionController : ReviewMotionControllerBase
{
    public override void InitializeReviewMotion(ReviewMotionViewModel viewModel)
    {
        base.InitializeReviewMotion(viewModel);
    }
}
