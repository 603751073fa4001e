/*
 * Defines the bindable state for a hero reveal animation: a text property, three boolean flags and
 * three parameterless command signals. Bind creates the signals first and then the properties.
 * Until Bind runs, the wrapper getters and Execute methods dereference null and throw. The Execute
 * methods push a fresh, empty command through each signal, and FillCommands and FillProperties
 * list the same members by name for the framework.
 */
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;
using Debug = UnityEngine.Debug;
using uFrame.MVVM.ViewModels;


public class GachaHeroAnimViewModelBase : ViewModel 
{
    /// <summary>
    /// Backing stores for the four reactive properties. They are null until Bind runs, and
    /// FillProperties reads them directly.
    /// </summary>
    private P<string> _TextCharProperty;
    private P<bool> _IsSpecialProperty;
    private P<bool> _ShowAnimProperty;
    private P<bool> _IsMultiProperty;
    /// <summary>
    /// Backing stores for the three command signals, filled by Bind through the virtual setters.
    /// </summary>
    private Signal<OpenGachaDoneCommand> _OpenGachaDone;
    private Signal<LoadGachaHeroDoneCommand> _LoadGachaHeroDone;
    private Signal<InviBackButtonCommand> _InviBackButton;

    public GachaHeroAnimViewModelBase(string id)
        : base(id)
    {
    }
    
    public virtual P<string> TextCharProperty
    {
        get
        {
            return _TextCharProperty;
        }
        set
        {
            _TextCharProperty = value;
        }
    }
    
    public virtual P<bool> IsSpecialProperty
    {
        get
        {
            return _IsSpecialProperty;
        }
        set
        {
            _IsSpecialProperty = value;
        }
    }
    
    public virtual P<bool> ShowAnimProperty
    {
        get
        {
            return _ShowAnimProperty;
        }
        set
        {
            _ShowAnimProperty = value;
        }
    }
    
    public virtual P<bool> IsMultiProperty
    {
        get
        {
            return _IsMultiProperty;
        }
        set
        {
            _IsMultiProperty = value;
        }
    }
    
    /// <summary>
    /// Value wrappers read and write through the matching P&lt;T&gt;. Reading IsSpecial, ShowAnim
    /// or IsMulti before Bind throws rather than returning false, because the P&lt;bool&gt; itself
    /// is still null.
    /// </summary>
    public virtual string TextChar
    {
        get
        {
            return TextCharProperty.Value;
        }
        set
        {
            TextCharProperty.Value = value;
        }
    }
    
    public virtual bool IsSpecial
    {
        get
        {
            return IsSpecialProperty.Value;
        }
        set
        {
            IsSpecialProperty.Value = value;
        }
    }
    
    public virtual bool ShowAnim
    {
        get
        {
            return ShowAnimProperty.Value;
        }
        set
        {
            ShowAnimProperty.Value = value;
        }
    }
    
    public virtual bool IsMulti
    {
        get
        {
            return IsMultiProperty.Value;
        }
        set
        {
            IsMultiProperty.Value = value;
        }
    }
    
    public virtual Signal<OpenGachaDoneCommand> OpenGachaDone
    {
        get
        {
            return _OpenGachaDone;
        }
        set
        {
            _OpenGachaDone = value;
        }
    }
    
    public virtual Signal<LoadGachaHeroDoneCommand> LoadGachaHeroDone
    {
        get
        {
            return _LoadGachaHeroDone;
        }
        set
        {
            _LoadGachaHeroDone = value;
        }
    }
    
    public virtual Signal<InviBackButtonCommand> InviBackButton
    {
        get
        {
            return _InviBackButton;
        }
        set
        {
            _InviBackButton = value;
        }
    }
    
    /// <summary>
    /// Creates the signals first, then the properties, whose names match their wrapper properties.
    /// Calling it again discards the earlier instances along with their values and subscribers.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
        OpenGachaDone = new Signal<OpenGachaDoneCommand>(this);
        LoadGachaHeroDone = new Signal<LoadGachaHeroDoneCommand>(this);
        InviBackButton = new Signal<InviBackButtonCommand>(this);
        _TextCharProperty = new P<string>(this, "TextChar");
        _IsSpecialProperty = new P<bool>(this, "IsSpecial");
        _ShowAnimProperty = new P<bool>(this, "ShowAnim");
        _IsMultiProperty = new P<bool>(this, "IsMulti");
    }
    
    /// <summary>
    /// Sends a new OpenGachaDoneCommand with no fields set; the other two Execute methods follow
    /// the same pattern for their own signals.
    /// </summary>
    public virtual void ExecuteOpenGachaDone()
    {
        OpenGachaDone.OnNext(new OpenGachaDoneCommand()
        {
        });
    }
    
    public virtual void ExecuteLoadGachaHeroDone()
    {
        LoadGachaHeroDone.OnNext(new LoadGachaHeroDoneCommand()
        {
        });
    }
    
    public virtual void ExecuteInviBackButton()
    {
        InviBackButton.OnNext(new InviBackButtonCommand()
        {
        });
    }
    
    /// <summary>
    /// Adds the three commands after the base class's list, each with typeof(void) as parameter
    /// type since none takes an argument. The signals are read at call time, so this must run after
    /// Bind to list non-null signals.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("OpenGachaDone", OpenGachaDone)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("LoadGachaHeroDone", LoadGachaHeroDone)
        {
            ParameterType = typeof(void),
        });
        list.Add(new ViewModelCommandInfo("InviBackButton", InviBackButton)
        {
            ParameterType = typeof(void),
        });
    }
    
    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Unlike the view-model-holding properties in GachaAnimationViewModelBase, all four flags
        // are false here for these plain string and bool properties.
        list.Add(new ViewModelPropertyInfo(_TextCharProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsSpecialProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ShowAnimProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_IsMultiProperty, false, false, false, false));
    }
}
