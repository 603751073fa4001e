/*
 * Extends PopupConfirmOverLimitViewModel with six observable values: an int, four strings and a
 * MaterialViewModel price. It also carries the inherited base and material hero icon properties
 * and the plain Param fields such as TitleParam, which are separate from the observable Title. All
 * six P<T> objects are created in Bind after base.Bind, and every wrapper throws
 * NullReferenceException until then. FillProperties appends them after the inherited entries,
 * giving only RainbowPrice the second flag.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

using DG.Tweening;


public class PopupHeroExpandEquipViewModelBase : PopupConfirmOverLimitViewModel
{

    private P<int> _PropertiesProperty;

    private P<string> _TitleProperty;

    private P<string> _MessageProperty;

    private P<string> _TextNoProperty;

    private P<MaterialViewModel> _RainbowPriceProperty;

    private P<string> _TextYesProperty;

    public PopupHeroExpandEquipViewModelBase(string id) : base(id) {
    }

    /// <summary>
    /// Each P&lt;T&gt; accessor here exposes the raw backing object, and assigning one changes the
    /// object that the matching value wrapper below reads and writes.
    /// </summary>
    public virtual P<int> PropertiesProperty
    {
        get
        {
            return _PropertiesProperty;
        }
        set
        {
            _PropertiesProperty = value;
        }
    }

    public virtual P<string> TitleProperty
    {
        get
        {
            return _TitleProperty;
        }
        set
        {
            _TitleProperty = value;
        }
    }

    public virtual P<string> MessageProperty
    {
        get
        {
            return _MessageProperty;
        }
        set
        {
            _MessageProperty = value;
        }
    }

    public virtual P<string> TextNoProperty
    {
        get
        {
            return _TextNoProperty;
        }
        set
        {
            _TextNoProperty = value;
        }
    }

    public virtual P<MaterialViewModel> RainbowPriceProperty
    {
        get
        {
            return _RainbowPriceProperty;
        }
        set
        {
            _RainbowPriceProperty = value;
        }
    }

    public virtual P<string> TextYesProperty
    {
        get
        {
            return _TextYesProperty;
        }
        set
        {
            _TextYesProperty = value;
        }
    }

    public virtual int Properties
    {
        get
        {
            return PropertiesProperty.Value;
        }
        set
        {
            PropertiesProperty.Value = value;
        }
    }

    /// <summary>
    /// This and the other value wrappers only unwrap the matching P&lt;T&gt; and keep no state of
    /// their own.
    /// </summary>
    public virtual string Title
    {
        get
        {
            return TitleProperty.Value;
        }
        set
        {
            TitleProperty.Value = value;
        }
    }

    public virtual string Message
    {
        get
        {
            return MessageProperty.Value;
        }
        set
        {
            MessageProperty.Value = value;
        }
    }

    public virtual string TextNo
    {
        get
        {
            return TextNoProperty.Value;
        }
        set
        {
            TextNoProperty.Value = value;
        }
    }

    public virtual MaterialViewModel RainbowPrice
    {
        get
        {
            return RainbowPriceProperty.Value;
        }
        set
        {
            RainbowPriceProperty.Value = value;
        }
    }

    public virtual string TextYes
    {
        get
        {
            return TextYesProperty.Value;
        }
        set
        {
            TextYesProperty.Value = value;
        }
    }

    /// <summary>
    /// base.Bind runs first so the inherited hero icon properties exist before these six are
    /// created; a later call replaces all six objects.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        _PropertiesProperty = new P<int>(this, "Properties");
        _TitleProperty = new P<string>(this, "Title");
        _MessageProperty = new P<string>(this, "Message");
        _TextNoProperty = new P<string>(this, "TextNo");
        // The only view-model-valued property here; like the others, its name string matches its
        // wrapper.
        _RainbowPriceProperty = new P<MaterialViewModel>(this, "RainbowPrice");
        _TextYesProperty = new P<string>(this, "TextYes");
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Appended in declaration order: Properties, Title, Message, TextNo, RainbowPrice,
        // TextYes. Only RainbowPrice, whose value is a MaterialViewModel, has the second flag set.
        list.Add(new ViewModelPropertyInfo(this._PropertiesProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._TitleProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._MessageProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._TextNoProperty, false, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._RainbowPriceProperty, true, false, false, false) );
        list.Add(new ViewModelPropertyInfo(this._TextYesProperty, false, false, false, false) );
    }
}
