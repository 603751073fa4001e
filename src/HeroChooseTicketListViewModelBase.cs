/*
 * Base for the ticket hero list view model, registered under its name through ViewModelData. It
 * derives from HeroListViewModel and adds no properties or commands; each override only forwards
 * to the base.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

[Serializable]
[ViewModelData("HeroChooseTicketListViewModel", "HeroChooseTicketListViewModel")]
public partial class HeroChooseTicketListViewModelBase : HeroListViewModel
{
    public HeroChooseTicketListViewModelBase(string id) : base(id)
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
