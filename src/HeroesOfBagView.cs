/*
 * Shows the bag hero list together with its sort and type filter controls. A change to the sort
 * type, the sort direction or the set of skipped types issues the view model's refresh command.
 * Once that command has executed, the grid is hidden and shown again one frame later. A reset
 * command makes the filter toggle buttons visible again, and the view's own GameObject follows the
 * Visible property.
 */
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HeroesOfBagView : HeroesOfBagViewBase {

    public GridLayoutGroup _GridLayout;
    public GameObject _ObjFilter;
    public Text _TxtSortType;
    public Text _TextEmptyHero;

    private GameObject _gameObject;
    private ButtonToggleView[] _btnFilters;
    
    public override uFrame.MVVM.Views.ViewBase HeroesCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
        return base.InstantiateView(viewModel);
    }

    public override void HeroesAdded(uFrame.MVVM.Views.ViewBase view) {
        
    }

    public override void HeroesRemoved(uFrame.MVVM.Views.ViewBase view) {
        // The view of a removed entry is destroyed together with its GameObject.
        Destroy(view.gameObject);
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
        base.InitializeViewModel(model);
    }
    
    public override void Bind() {
        base.Bind();
    }
    
    public override void AfterBind()
    {
        base.AfterBind();

        // Caches the GameObject for VisibleChanged. The filter buttons are gathered once here, and
        // only active ones are included.
        _gameObject = gameObject;
        if (_ObjFilter != null)
        {
            _btnFilters = _ObjFilter.GetComponentsInChildren<ButtonToggleView>();
        }
    }

    public override void SortDirectionChanged(SortDirection arg1) {
        HeroesOfBag.ExecuteRefreshHeroesOfBag();
    }

    public override void SortTypeChanged(HeroSortType arg1) {
        HeroesOfBag.ExecuteRefreshHeroesOfBag();

        if (_TxtSortType == null)
        {
            return;
        }

        // The sort label is hidden for None and is otherwise set from the value.
        SetActive(_TxtSortType.gameObject, arg1 != HeroSortType.None);
        SetText(_TxtSortType, arg1);
    }

    public override void SkipHeroTypesOnAdd(HeroType arg1) {
        HeroesOfBag.ExecuteRefreshHeroesOfBag();
    }

    public override void SkipHeroTypesOnRemove(HeroType arg1) {
        HeroesOfBag.ExecuteRefreshHeroesOfBag();
    }

    public void ToggleSkipHeroType(string agr1)
    {
        // Parses the string as a HeroType name and sends it as the toggle command's argument.
        HeroType type = Parser.ParseEnum<HeroType>(agr1);
        ExecuteToggleSkipHeroType(type);
    }

    public override void RefreshHeroesOfBagExecuted(RefreshHeroesOfBagCommand command) {
        if (_GridLayout == null) {
            return;
        }

        // The grid is re-enabled only after the coroutine finishes its one-frame wait, so the
        // layout reappears a frame later. The subscription ignores values and acts only on
        // completion.
        _GridLayout.gameObject.SetActive(false);
        Observable.FromCoroutine(RefreshView).Subscribe((i) => { }, RefreshViewDone);
    }

    IEnumerator RefreshView() {
        SetActive(_GridLayout.gameObject, false);
        yield return null;
    }

    void RefreshViewDone() {
        SetActive(_GridLayout.gameObject, true);
    }

    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);
        SetActive(_gameObject, arg1);
    }

    public override void ResetHeroesOfBagExecuted(ResetHeroesOfBagCommand command) {
        if (_btnFilters != null)
        {
            foreach (ButtonToggleView btnFilter in _btnFilters)
            {
                if (btnFilter.ButtonToggle == null)
                {
                    // The loop stops at the first button that has no view model, so buttons after
                    // it are not made visible.
                    break;
                }
                
                btnFilter.ButtonToggle.Visible = true;
            }
        }
    }
}
