/*
 * Holds a hero's stat text, an icon view model and a skill list, plus a reload command, for
 * binding to views. Bind builds the wrappers, collection and signal, which stay null until then.
 * The plain accessors unwrap StatValuesProperty and HeroIconProperty. ExecuteReloadHeroDetail
 * pushes an empty command to the signal's subscribers.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine;
using System.Collections.Generic;
[uFrame.Attributes.uFrameIgnoreOption(true)]
public class HeroDetailViewModelBase : ViewModel
{
	private P<string> _StatValuesProperty;
	private P<HeroIconViewModel> _HeroIconProperty;
	private ModelCollection<SkillViewModel> _Skills;
	private Signal<ReloadHeroDetailCommand> _ReloadHeroDetail;
	
    public virtual P<string> StatValuesProperty
	{
		get
		{
			return _StatValuesProperty;
		}
		set
		{
			_StatValuesProperty = value;
		}
	}
	
    public virtual P<HeroIconViewModel> HeroIconProperty
	{
		get
		{
			return _HeroIconProperty;
		}
		set
		{
			_HeroIconProperty = value;
		}
	}
	
	public virtual string StatValues
	{
		get
		{
			return StatValuesProperty.Value;
		}
		set
		{
			StatValuesProperty.Value = value;
		}
	}
	
	public virtual HeroIconViewModel HeroIcon
	{
		get
		{
			return HeroIconProperty.Value;
		}
		set
		{
			HeroIconProperty.Value = value;
		}
	}
	
    public virtual ModelCollection<SkillViewModel> Skills
	{
		get
		{
			return _Skills;
		}
		set
		{
			_Skills = value;
		}
	}
	
    public virtual Signal<ReloadHeroDetailCommand> ReloadHeroDetail
	{
		get
		{
			return _ReloadHeroDetail;
		}
		set
		{
			_ReloadHeroDetail = value;
		}
	}
	
	public HeroDetailViewModelBase(string id) 
	:
		base(id)
    {
    }

    /// <summary>
    /// Calling Bind again replaces the icon wrapper and skill collection with new instances,
    /// dropping what the old ones held.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
		ReloadHeroDetail = new Signal<ReloadHeroDetailCommand>(this);
		_StatValuesProperty = new P<string>(this,"StatValues");
		_HeroIconProperty = new P<HeroIconViewModel>(this,"HeroIcon");
		_Skills = new ModelCollection<SkillViewModel>(this, "Skills");
    }

    public virtual void ExecuteReloadHeroDetail()
    {
		ReloadHeroDetail.OnNext(new ReloadHeroDetailCommand() 
		{
		});
    }

    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("ReloadHeroDetail", ReloadHeroDetail){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        list.Add(new ViewModelPropertyInfo(_StatValuesProperty,false,false,false,false));
        // The first flag is true for both members holding view models, HeroIcon and Skills, and
        // false for the string.
        list.Add(new ViewModelPropertyInfo(_HeroIconProperty,true,false,false,false));
        // Skills sets both flags: it is the collection entry and its items are SkillViewModel.
        list.Add(new ViewModelPropertyInfo(_Skills,true,true,false,false));
    }
}
