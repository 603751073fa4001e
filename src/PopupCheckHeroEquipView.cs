/*
 * Shows a popup that compares two heroes: one hero icon sits under transHero1 and the other under
 * transHero2, and each hero has an equipment list built from goEquipmentPrefab. Showing the popup
 * runs its init command, and hiding it destroys both icon views. OnShowEquipPanel and
 * OnShowTextPanel set the two visibility flags to opposite values, and the flag handlers toggle
 * EquipPanel and TextPanel, so those two methods leave one panel on and the other off.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopupCheckHeroEquipView : PopupCheckHeroEquipViewBase
{
    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transHero1;

    [Tooltip("Transform to hold postion of hero animation when it was created")]
    public Transform transHero2;

    [Tooltip("HeroIcon Prefab to clone when ViewModel has created")]
    public GameObject goHeroIconPrefab;

    public GameObject goEquipmentPrefab;

    public Text txtMsg;

    public GameObject EquipPanel;

    public GameObject TextPanel;

    /// <summary>
    /// Icon view for the first hero; it is created on the first non-null icon model and refreshed
    /// after that.
    /// </summary>
    private ViewBase _baseViewBaseHero;
    private ViewBase _matViewBaseHero;

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public void OnShowEquipPanel()
    {
        // Both flags are set together; each flag's change handler toggles its own panel.
        PopupCheckHeroEquip.IsShowEquipPanel = true;
        PopupCheckHeroEquip.IsShowTextPanel = false;
    }

    public void OnShowTextPanel()
    {
        PopupCheckHeroEquip.IsShowEquipPanel = false;
        PopupCheckHeroEquip.IsShowTextPanel = true;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            PopupCheckHeroEquip.ExecuteInitPopupModel();
        }
        else
        {
            OnUnloadIcon(_baseViewBaseHero);
            OnUnloadIcon(_matViewBaseHero);
        }
    }

    public override void BaseHeroIconChanged(HeroIconViewModel arg1)
    {
        // A null icon model leaves the current icon as it is.
        if (arg1 == null)
        {
            return;
        }

        if (_baseViewBaseHero == null)
        {
            // Instantiated once under transHero1, at local zero with unit scale.
            _baseViewBaseHero = InstantiateView(goHeroIconPrefab, arg1);
            GameObject objHeroIcon = _baseViewBaseHero.gameObject;
            objHeroIcon.SetActive(true);
            objHeroIcon.transform.SetParent(transHero1);
            objHeroIcon.transform.localPosition = Vector3.zero;
            objHeroIcon.transform.localScale = Vector3.one;
        }
        else
        {
            // Reuse path: only the hero is replaced and the view's init command runs; the view
            // model bound at creation stays.
            var comp = ((HeroIconView)_baseViewBaseHero);
            comp.HeroIcon.Hero = arg1.Hero;
            comp.ExecuteOnInitHeroIcon();
        }
    }

    public override void MaterialHeroIconChanged(HeroIconViewModel arg1)
    {
        if (arg1 == null)
        {
            return;
        }

        if (_matViewBaseHero == null)
        {
            // Same as the first hero, but placed under transHero2.
            _matViewBaseHero = InstantiateView(goHeroIconPrefab, arg1);

            GameObject objHeroIcon = _matViewBaseHero.gameObject;
            objHeroIcon.SetActive(true);
            objHeroIcon.transform.SetParent(transHero2);
            objHeroIcon.transform.localPosition = Vector3.zero;
            objHeroIcon.transform.localScale = Vector3.one;

        }
        else
        {
            var comp = ((HeroIconView)_matViewBaseHero);
            comp.HeroIcon.Hero = arg1.Hero;
            comp.ExecuteOnInitHeroIcon();
        }
    }

    

    public override ViewBase Hero2EquipCreateView(ViewModel viewModel)
    {
        // Both equipment lists use the same prefab, and each entry view is destroyed when it
        // leaves its list.
        return InstantiateView(goEquipmentPrefab, viewModel);
    }

    public override void Hero2EquipAdded(ViewBase view)
    {

    }

    public override void Hero2EquipRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override ViewBase Hero1EquipCreateView(ViewModel viewModel)
    {
        return InstantiateView(goEquipmentPrefab, viewModel);
    }

    public override void Hero1EquipAdded(ViewBase view)
    {

    }

    public override void Hero1EquipRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    public override void MsgChanged(string arg1)
    {
        // The message is shown unchanged through the {0} pattern.
        SetText(txtMsg, arg1, "{0}");
    }

    private void OnUnloadIcon(ViewBase viewBase)
    {
        // Destroys the icon's GameObject; a view that was never created is null and is skipped.
        if (viewBase != null)
        {
            Destroy(viewBase.gameObject);
        }
    }

    public override void IsShowEquipPanelChanged(bool arg1)
    {
        // The base handler runs first, then the panel is switched to follow the flag.
        base.IsShowEquipPanelChanged(arg1);
        SetActive(EquipPanel, arg1);
    }

    public override void IsShowTextPanelChanged(bool arg1)
    {
        base.IsShowTextPanelChanged(arg1);
        SetActive(TextPanel, arg1);
    }
}
