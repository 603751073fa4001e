/*
 * Draws one equipment category entry: the label shows the category master's name, and the active
 * image is shown only while the entry is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;


public class EquipCategoryView : EquipCategoryViewBase
{
    //------------------------
    //- Public property
    //------------------------

    public Image ImgActive;
    public Text LbName;


    //------------------------
    //- Inherited
    //------------------------

    public override void MasterChanged(MasterEquipCategory arg1)
    {
        // A null master leaves the label empty instead of keeping the previous name.
        if (arg1 != null)
        {
            LbName.SetText(arg1.Name);
        }
        else
        {
            LbName.SetText(string.Empty);
        }
    }

    public override void IsSelectChanged(bool arg1)
    {
        ViewBase.SetActive(ImgActive.gameObject, arg1);
    }
}
