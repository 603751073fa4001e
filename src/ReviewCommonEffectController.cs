using System.Collections;
using System.Linq;
using UniRx;
using uFrame.MVVM;
using UnityEngine;

/// <summary>
/// Controller of the common effect review screen: it lists the common effect resources, shows the
/// picked one on the review hero, and goes back to the review home screen.
/// </summary>
public class ReviewCommonEffectController : ReviewCommonEffectControllerBase
{
    public override void InitializeReviewCommonEffect(ReviewCommonEffectViewModel viewModel)
    {
        base.InitializeReviewCommonEffect(viewModel);

        viewModel.Hero = CreateViewModel<HeroAnimationViewModel>();
        ReloadReviewCommonEffect(viewModel);
    }

    /// <summary>
    /// Rebuilds the effect list from every resource whose sub type is a common one (common
    /// effect, common buff effect, common impact effect), one entry a frame.
    /// </summary>
    public override void ReloadReviewCommonEffect(ReviewCommonEffectViewModel viewModel)
    {
        base.ReloadReviewCommonEffect(viewModel);

        Utilities.Dispose(viewModel.LoadComponentsDisposable);
        viewModel.LoadComponentsDisposable = Observable.FromCoroutine(() => LoadEffects(viewModel)).Subscribe();
    }

    public override void CommonEffectToHome(ReviewCommonEffectViewModel viewModel)
    {
        base.CommonEffectToHome(viewModel);
        Utilities.Dispose(viewModel.LoadComponentsDisposable);
        Publish(new OpenScreenCommand() { ContentType = typeof(ReviewHomeViewModel) });
    }

    private IEnumerator LoadEffects(ReviewCommonEffectViewModel viewModel)
    {
        yield return new WaitForEndOfFrame();

        viewModel.Effects.Clear();
        var resources = DataService<long, MasterData>.Instance.GetAll<MasterResource>()
            .Where(x => x.ResourceSubType.ToString().StartsWith("COMMON_") && x.ResourceSubType != ResourceSubTypeEnum.COMMON_EFFECT_SOUND)
            .ToList();

        foreach (var resource in resources)
        {
            var model = CreateViewModel<GameResourceViewModel>();
            model.Resource = resource;
            model.SelectThisResource.Subscribe(com =>
            {
                OnSelectEffect(viewModel, com.Sender as GameResourceViewModel);
            });
            viewModel.Effects.Add(model);
            yield return new WaitForEndOfFrame();
        }
    }

    private void OnSelectEffect(ReviewCommonEffectViewModel viewModel, GameResourceViewModel model)
    {
        foreach (var effect in viewModel.Effects)
        {
            effect.IsSelect = effect.Resource.Id.Equals(model.Resource.Id);
        }
        viewModel.CurrentEffect = model;
    }
}
