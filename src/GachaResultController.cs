/*
 * Sets up the gacha result screen. On initialization, a UniRx coroutine creates the animation view
 * model and subscribes to its load-done and open-done commands. SetupGachaConfirm receives the
 * pack and parent chosen in GachaController. StartGacha fills the animation's hero or equip lists
 * from ListResults. LoadingComponents counts the components still loading, and the load-done
 * command fires once it reaches zero.
 */
using System.Collections;
using uFrame.MVVM;
using UniRx;

public class GachaResultController : GachaResultControllerBase
{
    public override void InitializeGachaResult(GachaResultViewModel viewModel)
    {
        base.InitializeGachaResult(viewModel);
        
        // Both subscription handlers are empty, so the coroutine's values and errors are ignored
        // here.
        Observable.FromCoroutine(() =>
        {
            return LoadComponents(viewModel);
        }).Subscribe(i =>
        {
        },
        _ =>
        {

        });
    }

    IEnumerator LoadComponents(GachaResultViewModel viewModel)
    {
        // Set to 1, the number of components awaited. Each LoadGacheDone decrements it through
        // LoadComponentsComplete.
        viewModel.LoadingComponents = 1;
        
        //GachaAnimation
        GachaAnimationViewModel gachaAnimation = this.CreateViewModel<GachaAnimationViewModel>();
        gachaAnimation.LoadGacheDone.Subscribe(command =>
        {
            LoadComponentsComplete(viewModel);
        });
        viewModel.GachaAnimation = gachaAnimation;
        // When the gacha opening animation finishes, OnOpenGacheDone hides it and shows the
        // result.
        viewModel.GachaAnimation.GachaHero.OpenGachaDone.Subscribe(command =>
        {
            OnOpenGacheDone(viewModel,viewModel.GachaAnimation, (command.Sender as GachaHeroAnimViewModel));
        });
        yield return null;
    }
    static void LoadComponentsComplete(GachaResultViewModel viewModel)
    {
        // Extra completions after the counter reaches zero are ignored, so
        // ExecuteLoadGachaAnimationDone runs once per load.
        if (viewModel.LoadingComponents < 1)
            return;
        if (--viewModel.LoadingComponents < 1)
        {
            viewModel.ExecuteLoadGachaAnimationDone();
        }
    }

    public override void SetupGachaConfirm(GachaResultViewModel viewModel, ObjectParam arg)
    {
        base.SetupGachaConfirm(viewModel, arg);

        // A missing key makes the Dictionary indexer throw. A value of the wrong type becomes null
        // through as.
        viewModel.Pack = (arg.data["GachaPack"] as GachaPackViewModel);
        viewModel.GachaParent = (arg.data["Parent"] as GachaViewModel);
    }

    public override void StartGacha(GachaResultViewModel viewModel)
    {
        base.StartGacha(viewModel);
        // Without a pack or its user gacha, StartGacha leaves the animation lists untouched.
        if (viewModel.Pack == null || viewModel.Pack.UserGacha == null)
            return;
        UserGacha userGacha = viewModel.Pack.UserGacha;

        //GachaAnimation
        viewModel.GachaAnimation.Heroes.Clear();
        viewModel.GachaAnimation.Equips.Clear();
        viewModel.GachaAnimation.CurrentGacha = 0;
        viewModel.GachaAnimation.TotalGacha = userGacha.TotalNumber;
        // Each id is resolved by the gacha's result type, and any type other than Hero is looked
        // up as an equip.
        for (int index = 0; index < viewModel.ListResults.Count; index++)
        {
            ProcessOneResult(viewModel, viewModel.ListResults[index]);
        }
    }

    void ProcessOneResult(GachaResultViewModel viewModel, long userDataId)
    {
        MasterGacha current = viewModel.Pack.UserGacha.Master;
        GachaAnimationViewModel gachaAnimation = viewModel.GachaAnimation;
        if (current.GachaType == GachaResultType.Hero)
        {
            UserHero hero = Service<HeroService>.Instance.GetUserHeroById(userDataId);
            gachaAnimation.Heroes.Add(hero);
        }
        else
        {
            UserEquip equip = Service<EquipService>.Instance.GetUserEquipById(userDataId);
            gachaAnimation.Equips.Add(equip);
        }
    }

    void OnOpenGacheDone(GachaResultViewModel viewModel, GachaAnimationViewModel gachaAnimation, GachaHeroAnimViewModel heroViewModel)
    {
        gachaAnimation.GachaHero.Visible = false;
        // Only a single draw moves the state to Result. A multi draw keeps its current state
        // before the result is shown.
        if (gachaAnimation.GachaHero.IsMulti == false)
        {
            viewModel.State = GachaResultStep.Result;
        }

        viewModel.ExecuteShowGachaResult();
    }
}
