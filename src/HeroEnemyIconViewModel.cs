/*
 * Concrete enemy hero icon view model; adds nothing to its base.
 */
using UnityEngine;
using uFrame.MVVM.ViewModels;
public partial class HeroEnemyIconViewModel
    : HeroEnemyIconViewModelBase
{
    public HeroEnemyIconViewModel(string id) : base(id)
    {
    }
}
