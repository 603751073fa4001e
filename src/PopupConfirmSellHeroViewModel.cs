/*
 * Confirm view model for selling heroes: on top of the common confirm state it keeps a price and a
 * topaz amount as observable decimals and a collection of hero icons. Bind creates all three,
 * Price and Topaz read and write through those observable wrappers, and FillProperties registers
 * them after the parent's entries.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;

/// <summary>
/// The common confirm popup of a hero sale: the heroes to sell and the gold and topaz they bring.
/// </summary>
[uFrame.Attributes.ViewModel()]
public class PopupConfirmSellHeroViewModel : PopupConfirmCommonViewModel {

    private P<decimal> _PriceProperty;

    private P<decimal> _TopazProperty;

    private ModelCollection<HeroIconViewModel> _SellHeroList;

    public PopupConfirmSellHeroViewModel(string id) : base(id) {
    }

    public virtual P<decimal> PriceProperty {
        get { return _PriceProperty; }
        set { _PriceProperty = value; }
    }

    public virtual P<decimal> TopazProperty {
        get { return _TopazProperty; }
        set { _TopazProperty = value; }
    }

    /// <summary>
    /// Reads through PriceProperty, so it throws a NullReferenceException until Bind or an
    /// assignment to PriceProperty has given that field a value; Topaz below works the same way.
    /// </summary>
    public virtual decimal Price {
        get { return PriceProperty.Value; }
        set { PriceProperty.Value = value; }
    }

    public virtual decimal Topaz {
        get { return TopazProperty.Value; }
        set { TopazProperty.Value = value; }
    }

    public virtual ModelCollection<HeroIconViewModel> SellHeroList {
        get { return _SellHeroList; }
        set { _SellHeroList = value; }
    }

    public override void Bind() {
        base.Bind();
        _PriceProperty = new P<decimal>(this, "Price");
        _TopazProperty = new P<decimal>(this, "Topaz");
        _SellHeroList = new ModelCollection<HeroIconViewModel>(this, "SellHeroList");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list) {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list) {
        base.FillProperties(list);
        // The two decimal properties are entered with all four flags false, while the hero list
        // two lines down gets its first two flags set.
        list.Add(new ViewModelPropertyInfo(_PriceProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_TopazProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_SellHeroList, true, true, false, false));
    }
}
