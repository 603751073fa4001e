/*
 * Holds the skill description's observable Position and Content. The backing property objects are
 * created only in Bind, so the plain accessors must not be used before Bind runs. The view binds
 * to these objects and gets ContentChanged and PositionChanged calls. FillProperties registers
 * both objects with the framework.
 */
using UniRx;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
public class SkillDescriptionHeroDetailViewModelBase : ViewModel
{
    private P<UnityEngine.Vector3> _PositionProperty;
    private P<string> _ContentProperty;
    public SkillDescriptionHeroDetailViewModelBase(string id) : 
            base(id)
    {
    }
    public virtual P<UnityEngine.Vector3> PositionProperty
    {
        get
        {
            return _PositionProperty;
        }
        set
        {
            _PositionProperty = value;
        }
    }
    public virtual P<string> ContentProperty
    {
        get
        {
            return _ContentProperty;
        }
        set
        {
            _ContentProperty = value;
        }
    }
    /// <summary>
    /// Reads and writes go through PositionProperty.Value, the same object the view binds to, so a
    /// set here reaches the view's binding.
    /// </summary>
    public virtual UnityEngine.Vector3 Position
    {
        get
        {
            return PositionProperty.Value;
        }
        set
        {
            PositionProperty.Value = value;
        }
    }
    /// <summary>
    /// Writing Content goes through ContentProperty, which is what drives the view's
    /// ContentChanged.
    /// </summary>
    public virtual string Content
    {
        get
        {
            return ContentProperty.Value;
        }
        set
        {
            ContentProperty.Value = value;
        }
    }
    public override void Bind()
    {
        base.Bind();
        // Bind replaces any property object set earlier through the public setters.
        _PositionProperty = new P<UnityEngine.Vector3>(this, "Position");
        _ContentProperty = new P<string>(this, "Content");
    }
    protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
    }
    protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_PositionProperty, false, false, false, false));
        list.Add(new ViewModelPropertyInfo(_ContentProperty, false, false, false, false));
    }
}
