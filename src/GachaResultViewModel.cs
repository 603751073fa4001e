/*
 * Adds a parent GachaViewModel link, a counter that starts at zero, and two result lists created
 * empty for each instance.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;

public class GachaResultViewModel : GachaResultViewModelBase
{
    public GachaViewModel GachaParent;
    public int LoadingComponents = 0;

    public List<UserHero> ResultHeroes = new List<UserHero>();
    public List<long> ListResults = new List<long>();

    public GachaResultViewModel(string id) : base(id)
    {
    }
}
