/*
 * Passes hero view model setup straight to the base controller without adding anything.
 */
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.MVVM;

public class HeroController : HeroControllerBase
{
    public override void InitializeHero(HeroViewModel viewModel)
    {
        base.InitializeHero(viewModel);
    }
}
