/*
 * Concrete list-header view model; all of its state and binding come from the base class.
 */
using DG.Tweening;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UnityEngine;

public class ListViewHeaderViewModel : ListViewHeaderViewModelBase
{
    public ListViewHeaderViewModel(string id) : base(id)
    {
    }
}
