/*
 * Defines the hero collection view model and its base. The base derives directly from ViewModel,
 * is registered under its name, and declares no properties or commands: Bind, FillCommands and
 * FillProperties only call the base implementations.
 */
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using System;

using UnityEngine;

public partial class HeroCollectionViewModel : HeroCollectionViewModelBase
{
    public HeroCollectionViewModel(string id) : base(id)
    {
    }
}
[Serializable]
[ViewModelData("HeroCollectionViewModel", "HeroCollectionViewModel")]
public partial class HeroCollectionViewModelBase : ViewModel
{
    public HeroCollectionViewModelBase(string id) : base(id)
    {
    }
    
    public override void Bind()
    {
        base.Bind();
    }
    
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
    }
}
