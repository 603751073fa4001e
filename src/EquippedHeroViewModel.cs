/*
 * Adds to the generated base a public list of IDisposable items, empty at construction.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;

public class EquippedHeroViewModel : EquippedHeroViewModelBase
{
    public List<System.IDisposable> ListDisaDisposables = new List<System.IDisposable>();
    public EquippedHeroViewModel(string id) : base(id)
    {
    }
}
