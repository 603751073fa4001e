/*
 * Presents a hero box: a scrolling grid of hero icons with type filter buttons, sort direction
 * arrows, a sort label, a description, an empty message and a hero count. Two
 * LoopVerticalScrollRect lists, normal and custom, share one cell size measured in Awake.
 * ToggleCustomBox keeps one of their scroll views active and the other inactive, chosen by
 * HeroBox.IsUseCustomList. Load commands hide and clear the active list, load-complete commands
 * show it again, and create or refresh commands hand HeroList or HeroCustomList to the matching
 * list. As the lists' item delegate, the view wires each created HeroIconViewModel's click and
 * refresh callbacks back into HeroBox.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using TMPro;
using UniRx;

public partial class HeroBoxView : HeroBoxViewBase, IItemDelegate {

    #region  (Private vars)
    private int _lastColumnBox;
    /// <summary>
    /// Optional canvas groups on the two containers. Where one is missing, the show and hide
    /// helpers fall back to scaling the container.
    /// </summary>
    private CanvasGroup _canvasGroupBox, _canvasGroupCustomBox;
    /// <summary>
    /// Measured from the icon prefab's rect in Awake and passed to every ResetSize call as the cell
    /// size.
    /// </summary>
    private Vector2 _itemSize = Vector2.zero;
    #endregion

    /// <summary>
    /// Delegate callback for each view model created by the scroll lists. Only instances of exactly
    /// HeroIconViewModel are wired. A click is forwarded to ExecuteOnClickHeroInBox with the
    /// clicked icon. A refresh request calls HeroBox.CallbackRefreshData if it is set when the
    /// request happens.
    /// </summary>
    public void CreateViewModelDone(object data) {
        ViewModel vm = (ViewModel)data;

        if (vm.GetType() == typeof(HeroIconViewModel)) {
            HeroIconViewModel heroIconViewModel = vm as HeroIconViewModel;
            heroIconViewModel.OnClickHeroIcon.Subscribe(command => {
                HeroBox.ExecuteOnClickHeroInBox(command.Sender as HeroIconViewModel);
            });

            heroIconViewModel.CallbackRefreshMainData = () => {
                if (HeroBox.CallbackRefreshData != null) {
                    HeroBox.CallbackRefreshData();
                }
            };
        }
    }

    /// <summary>
    /// display empty message if hero list is empty
    /// </summary>
    [Tooltip("display empty text if hero list is empty")]
    public GameObject goEmptyMsg;
    /// <summary>
    /// Hero count display, hidden in AfterBind and toggled by IsShowNumberOfListChanged.
    /// </summary>
    public GameObject goNumberOfHero;
    /// <summary>
    /// arrow show sort by ascend or descend
    /// </summary>
    [Tooltip("gameobject arrow show by sort list by ascend or descend")]
    public GameObject goBtnArrowUp, goBtnArrowDown;

    /// <summary>
    /// The filter prefab is cloned under tranTypeFilterHolder in AfterBind; the sort group is shown
    /// or hidden by IsShowSortGroupChanged.
    /// </summary>
    [Tooltip("gameobject contain list of button that filter by HeroType")]
    public GameObject goTypeFilterPrefab, goSortGroupPrefab;
    public Transform tranTypeFilterHolder;

    /// <summary>
    /// hero list pool
    /// </summary>
    [Tooltip("List pool that contain hero list")]
    public LoopVerticalScrollRect LoopVerticalScrollRect, LoopVerticalScrollRectCustom;
    /// <summary>
    /// Optional; OnRefreshHeroExecuted sets it to value 1 after each refresh.
    /// </summary>
    public Scrollbar Scrollbar;

    /// <summary>
    /// allow sort list display by ascend or descend
    /// </summary>
    [Tooltip("button sort by ascend or descend")]
    public Button btnSortDirection;

    /// <summary>
    /// text description 
    /// </summary>
    [Tooltip("description of list hero")]
    public TextMeshProUGUI txtDescription, txtNumberOfHero;
    /// <summary>
    /// text to display what sort active is.
    /// </summary>
    [Tooltip("label show current sort type")]
    public TextMeshProUGUI txtSortLabel;

    /// <summary>
    /// the prefab of HeroIcon that will be shown inside heroes list
    /// </summary>
    [Tooltip("prefab for icon")]
    public GameObject goHeroIconPrefab;

    /// <summary>
    /// the list that contain hero icon
    /// </summary>
    [Tooltip("Gameobject that contain list of hero")]
    public GameObject goHeroContainer, goCustomHeroContainer;

    public UnityEngine.UI.GridLayoutGroup HeroListGrid, HeroListCustomGrid;

    /// <summary>
    /// Outer scroll views switched by ToggleCustomBox. These are separate from the inner container
    /// canvas groups used by the show and hide helpers.
    /// </summary>
    public CanvasGroup HeroScrollView, CustomHeroScrollView;

    /// <summary>
    /// Orders hero icon view models by ascending Index. Example: indexes 2 and 5 give -3, so 2
    /// sorts first. If either item is not a HeroIconViewModel, the pair counts as equal.
    /// </summary>
    public class IndexComp : IComparer<ViewModel> {

        public int Compare(ViewModel x, ViewModel y) {
            HeroIconViewModel heroA = x as HeroIconViewModel;
            HeroIconViewModel heroB = y as HeroIconViewModel;
            if (heroA != null && heroB != null) {
                return heroA.Index - heroB.Index;
            }
            return 0;
        }
    }

    /// <summary>
    /// Start runs after Awake, so _itemSize is already measured here. The 4 is the column count,
    /// which SetColumnOfBoxExecuted later replaces while keeping the other two arguments.
    /// </summary>
    public void Start() {
        // change state to show/hide normal/custom scroll view
        ToggleCustomBox(false);

        LoopVerticalScrollRect.ResetSize(_itemSize, 4, 5, 12f);
        LoopVerticalScrollRectCustom.ResetSize(_itemSize, 4, 5, 12f);

    }

    public override void IsListEmptyChanged(bool arg1) {
        ViewBase.SetActive(goEmptyMsg, arg1);
    }

    /// <summary>
    /// One flag drives the two scroll views in opposite directions, so only one of them is active.
    /// </summary>
    private void ToggleCustomBox(bool isShowCustomBox) {
        // change state to show/hide normal/custom scroll view
        Utilities.SetActiveCanvasGroup(CustomHeroScrollView, isShowCustomBox);
        Utilities.SetActiveCanvasGroup(HeroScrollView, !isShowCustomBox);
    }

    public void Awake() {

        // Awake needs goHeroIconPrefab and both scroll rects assigned, and reads the prefab's rect
        // size before any list is sized.
        RectTransform itemRect = goHeroIconPrefab.GetComponent<RectTransform>();
        _itemSize = new Vector2(itemRect.rect.width, itemRect.rect.height);

        // Both lists report their created items to CreateViewModelDone.
        LoopVerticalScrollRect.Delegate = this;

        LoopVerticalScrollRectCustom.Delegate = this;

        if (goHeroContainer != null) {
            _canvasGroupBox = goHeroContainer.GetComponent<CanvasGroup>();
        }

        if (goCustomHeroContainer != null) {
            _canvasGroupCustomBox = goCustomHeroContainer.GetComponent<CanvasGroup>();
        }
    }
    public override void AfterBind() {
        base.AfterBind();

        // Each button in the cloned filter group filters by one hero type, chosen by the button's
        // position among the children.
        if (goTypeFilterPrefab != null) {
            GameObject go = UnityEngine.Object.Instantiate(goTypeFilterPrefab);
            go.transform.SetParent(tranTypeFilterHolder);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            Button[] buttons = go.GetComponentsInChildren<Button>();

            if (buttons == null) {
                return;
            }

            for (int i = 0; i < buttons.Length; i++) {
                Button b = buttons[i];
                // A fresh copy per iteration, so each listener keeps its own number instead of
                // sharing the loop counter. Example: the first button sends 1 (Attack), the sixth
                // sends 6 (Rainbow), and any later button maps to None.
                int idx = i + 1;
                b.onClick.AddListener(() => {
                    HeroBox.ExecuteOnHeroListFilter(OnGetHeroType(idx));
                });
            }
        }

        // The counter and the empty message start hidden until their properties change.
        ViewBase.SetActive(goNumberOfHero, false);
        ViewBase.SetActive(goEmptyMsg, false);

        // set visible for sort list filer
        HeroBox.IsShowSortGroup = true;
        OnUpdateSortArrow();

        // register even for button
        if (btnSortDirection != null && HeroBox.SortFilter != null) {
            btnSortDirection.onClick.AddListener(() => {
                HeroBox.ExecuteOnHeroListDirection(OnGetSortDirection(HeroBox.SortFilter.SortDirection));
            });
        }
    }

    /// <summary>
    /// Show combobox to show enum of HeroSortType
    /// </summary>
    public void OnShowComboboxSort() {
        HeroBox.ExecuteOpenPopupSortHeroBox(HeroBox.SortFilter);
    }

    /// <summary>
    /// Shows the up arrow for ascending and the down arrow otherwise. Without a sort filter, both
    /// arrows keep their current state.
    /// </summary>
    private void OnUpdateSortArrow() {
        if (HeroBox.SortFilter == null) {
            return;
        }

        bool isAscend = HeroBox.SortFilter.SortDirection == SortDirection.Ascending;
        ViewBase.SetActive(goBtnArrowDown, !isAscend);
        ViewBase.SetActive(goBtnArrowUp, isAscend);
    }

    private SortDirection OnGetSortDirection(SortDirection dir) {
        return dir == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
    }

    /// <summary>
    /// Convert int to enum
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private HeroSortType OnGetHeroSortType(int index) {

        // Values 1 to 8 map to the sort types in order; any other value, 0 included, falls back to
        // Attribute.
        switch (index) {
            case 1:
                return HeroSortType.Attribute;
            case 2:
                return HeroSortType.Attack;
            case 3:
                return HeroSortType.Defence;
            case 4:
                return HeroSortType.HP;
            case 5:
                return HeroSortType.Speed;
            case 6:
                return HeroSortType.Rarity;
            case 7:
                return HeroSortType.Level;
            case 8:
                return HeroSortType.ReceivedDate;
            default:
                return HeroSortType.Attribute;
        }
    }
    /// <summary>
    /// Convert int to enum
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private HeroType OnGetHeroType(int index) {
        // Maps 1-based filter button positions to hero types; values outside 1 to 6 give None.
        switch (index) {
            case 1:
                return HeroType.Attack;
            case 2:
                return HeroType.Balanced;
            case 3:
                return HeroType.Defence;
            case 4:
                return HeroType.Magic;
            case 5:
                return HeroType.Support;
			case 6:
				return HeroType.Rainbow;
            default:
                return HeroType.None;
        }
    }

    public override void BoxDescriptionChanged(string arg1) {
        Utilities.SetText(txtDescription, arg1);
    }

    /// <summary>
    /// After a tab change, the view model's IsUseCustomList decides which scroll view is shown.
    /// </summary>
    public override void ChangeTabListExecuted(ChangeTabListCommand command) {
        base.ChangeTabListExecuted(command);

        // change state to show/hide normal/custom scroll view
        ToggleCustomBox(HeroBox.IsUseCustomList);
    }

    public override void OnHeroListFilterExecuted(OnHeroListFilterCommand command) {

    }

    public override void OnHeroListSortExecuted(OnHeroListSortCommand command) {
        if (HeroBox.SortFilter != null) {
            Utilities.SetText(txtSortLabel, Utilities.HeroSortTypeString(HeroBox.SortFilter.SortType));
        }
    }

    /// <summary>
    /// Each create command resets only its own list with the model's current collection.
    /// </summary>
    public override void CreateHeroListOnViewExecuted(CreateHeroListOnViewCommand command) {
        base.CreateHeroListOnViewExecuted(command);
        LoopVerticalScrollRect.SetList(HeroBox.HeroList);
    }

    public override void CreateHeroListCustomOnViewExecuted(CreateHeroListCustomOnViewCommand command) {
        base.CreateHeroListCustomOnViewExecuted(command);
        LoopVerticalScrollRectCustom.SetList(HeroBox.HeroCustomList);
    }

    /// <summary>
    /// Only the list in use is refilled. After that, the sort label and arrows are synced with the
    /// sort filter and the scrollbar is reset.
    /// </summary>
    public override void OnRefreshHeroExecuted(OnRefreshHeroCommand command) {
        if (!HeroBox.IsUseCustomList) {
            LoopVerticalScrollRect.SetList(HeroBox.HeroList);
        }
        else {
            LoopVerticalScrollRectCustom.SetList(HeroBox.HeroCustomList);
        }

        if (HeroBox.SortFilter != null) {
            Utilities.SetText(txtSortLabel, Utilities.HeroSortTypeString(HeroBox.SortFilter.SortType));
        }

        if (Scrollbar != null) {
            Scrollbar.value = 1;
        }

        OnUpdateSortArrow();
    }

    /// <summary>
    /// The arrows update at once; the refresh then refills the list and syncs the arrows again.
    /// </summary>
    public override void OnHeroListDirectionExecuted(OnHeroListDirectionCommand command) {
        OnUpdateSortArrow();
        HeroBox.ExecuteOnRefreshHero();
    }

    /// <summary>
    /// Load start hides the active list and clears its cells; OnLoadHeroCompleteExecuted shows it
    /// again once loading ends.
    /// </summary>
    public override void OnLoadHeroExecuted(OnLoadHeroCommand command) {
        if (!HeroBox.IsUseCustomList) {
            ToggleCustomBox(false);
            HideBox();
        }
        else {
            ToggleCustomBox(true);
            HideCustomBox();
        }
    }
    public override void OnLoadHeroCompleteExecuted(OnLoadHeroCompleteCommand command) {
        if (!HeroBox.IsUseCustomList) {
            ToggleCustomBox(false);
            ShowBox();
        }
        else {
            ToggleCustomBox(true);
            ShowCustomBox();
        }
    }
    /// <summary>
    /// Loading from a list takes the same hide step as OnLoadHeroExecuted.
    /// </summary>
    public override void OnLoadHeroFromListExecuted(OnLoadHeroFromListCommand command) {
        base.OnLoadHeroFromListExecuted(command);
        if (!HeroBox.IsUseCustomList) {
            ToggleCustomBox(false);
            HideBox();
        }
        else {
            ToggleCustomBox(true);
            HideCustomBox();
        }
    }

    /// <summary>
    /// Uses the container's canvas group when it has one; otherwise scales the container in.
    /// </summary>
    private void ShowBox() {
        if (_canvasGroupBox != null) {
            Utilities.SetActiveCanvasGroup(_canvasGroupBox, true);
        }
        else {
            Utilities.SetActiveScale(goHeroContainer, true);
        }
    }

    private void HideBox() {
        // Cells are cleared before the container is hidden, so the next fill starts from an empty
        // list.
        LoopVerticalScrollRect.ClearCells();

        if (_canvasGroupBox != null) {
            Utilities.SetActiveCanvasGroup(_canvasGroupBox, false);
        }
        else {
            Utilities.SetActiveScale(goHeroContainer, false);
        }
    }

    private void HideCustomBox() {
        LoopVerticalScrollRectCustom.ClearCells();

        if (_canvasGroupCustomBox != null) {
            Utilities.SetActiveCanvasGroup(_canvasGroupCustomBox, false);
        }
        else {
            Utilities.SetActiveScale(goCustomHeroContainer, false);
        }
    }

    private void ShowCustomBox() {
        if (_canvasGroupCustomBox != null) {
            Utilities.SetActiveCanvasGroup(_canvasGroupCustomBox, true);
        }
        else {
            Utilities.SetActiveScale(goCustomHeroContainer, true);
        }
    }

    public override void IsShowSortGroupChanged(bool arg1) {
        base.IsShowSortGroupChanged(arg1);
        ViewBase.SetActive(goSortGroupPrefab, arg1);
    }

    /// <summary>
    /// The commanded column count applies to both lists, with the same cell size and other
    /// arguments as in Start.
    /// </summary>
    public override void SetColumnOfBoxExecuted(SetColumnOfBoxCommand command) {
        base.SetColumnOfBoxExecuted(command);
        LoopVerticalScrollRect.ResetSize(_itemSize, command.Argument, 5, 12f);
        LoopVerticalScrollRectCustom.ResetSize(_itemSize, command.Argument, 5, 12f);
    }

    public override void IsShowNumberOfListChanged(bool arg1) {
        base.IsShowNumberOfListChanged(arg1);
        ViewBase.SetActive(goNumberOfHero, arg1);
    }

    /// <summary>
    /// Both count handlers format the text as current/max, each reading the other value from
    /// HeroBox. Example: 25 heroes and 100 slots show 25/100.
    /// </summary>
    public override void MaxHeroBoxSlotChanged(int arg1) {
        base.MaxHeroBoxSlotChanged(arg1);
        Utilities.SetText(txtNumberOfHero, new object[] { HeroBox.NumberOfHero, arg1 }, "{0}/{1}");
    }

    public override void NumberOfHeroChanged(int arg1) {
        Utilities.SetText(txtNumberOfHero, new object[] { arg1, HeroBox.MaxHeroBoxSlot }, "{0}/{1}");
    }
}
