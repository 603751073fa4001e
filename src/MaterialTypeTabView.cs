/*
 * Tab that lists the materials of one hero type. It reloads them whenever the tab becomes visible.
 * Each material view is created from MaterialPrefab and destroyed on removal. The tab shows the
 * type's icon and localized name.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine.UI;


public class MaterialTypeTabView : MaterialTypeTabViewBase
{
	public Text LbName;
    public HeroTypeViewer TypeViewer;
    public GameObject MaterialPrefab;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        if (arg1)
        {
            MaterialTypeTab.ExecuteReloadMaterialsInType();
        }
    }

    public override ViewBase MaterialsCreateView(ViewModel viewModel)
    {
        // Views are created from the prefab assigned on this tab.
        return InstantiateView(MaterialPrefab, viewModel);
    }

    public override void MaterialsRemoved(ViewBase view)
    {
        // The null checks skip the destroy call when the view or its object is already gone.
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }
    }

    public override void TypeChanged(HeroType arg1)
    {
        TypeViewer.SetType(arg1);
        // The localization key is "Material_" followed by the enum name; for example,
        // HeroType.Rainbow gives "Material_Rainbow".
        LbName.text = Localize.Get("Material_" + arg1);
    }
}
