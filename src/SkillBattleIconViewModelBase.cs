/*
 * Defines the bindable state and commands of a battle skill icon view model: description, icon id,
 * skill data and cooldown, plus click, init and enable commands. InitViewModel creates every
 * property and signal. It points each signal's MainCallback at an empty virtual handler for
 * subclasses to override. Each Execute overload passes its command to the matching signal's
 * Invoke.
 */
using Core.MVVM;

public class SkillBattleIconViewModelBase : ViewModel
{
	public PropertyChange<string> SkillDescProperty;
	public PropertyChange<long> IconIdProperty;
	public Signal<OnClickSkillBattleIconCommand> OnClickSkillBattleIconCommand;
	public Signal<OnInitSkillBattleIconCommand> OnInitSkillBattleIconCommand;
	public PropertyChange<SkillBattle> SkillBattleDataProperty;
	public PropertyChange<float> CoolDownProperty;
	public Signal<SetEnableSkillBattleIconCommand> SetEnableSkillBattleIconCommand;

	/// <summary>
	/// These wrappers read and write the property objects, which stay null until InitViewModel has
	/// run.
	/// </summary>
	public string SkillDesc
	{
		get
		{
			return SkillDescProperty.Value;
		}
		set
		{
			SkillDescProperty.Value = value;
		}
	}

	public long IconId
	{
		get
		{
			return IconIdProperty.Value;
		}
		set
		{
			IconIdProperty.Value = value;
		}
	}

	public SkillBattle SkillBattleData
	{
		get
		{
			return SkillBattleDataProperty.Value;
		}
		set
		{
			SkillBattleDataProperty.Value = value;
		}
	}

	public float CoolDown
	{
		get
		{
			return CoolDownProperty.Value;
		}
		set
		{
			CoolDownProperty.Value = value;
		}
	}

    public override void InitViewModel()
    {
        // The base setup runs before this class creates its own properties and signals.
        base.InitViewModel();

        //Bind command & signal
        OnClickSkillBattleIconCommand = new Signal<OnClickSkillBattleIconCommand>(this);
        OnClickSkillBattleIconCommand.MainCallback = this.OnClickSkillBattleIcon;
        OnInitSkillBattleIconCommand = new Signal<OnInitSkillBattleIconCommand>(this);
        OnInitSkillBattleIconCommand.MainCallback = this.OnInitSkillBattleIcon;
		SkillDescProperty = new PropertyChange<string>();
		IconIdProperty = new PropertyChange<long>();
		SetEnableSkillBattleIconCommand = new Signal<SetEnableSkillBattleIconCommand>(this);
		SetEnableSkillBattleIconCommand.MainCallback = this.SetEnableSkillBattleIcon;
		SkillBattleDataProperty = new PropertyChange<SkillBattle>();
		CoolDownProperty = new PropertyChange<float>();
    }

	/// <summary>
	/// Handlers are empty here, so overriding one changes what its signal's callback does.
	/// </summary>
	public virtual void OnClickSkillBattleIcon(OnClickSkillBattleIconCommand command) { }
	public virtual void Execute(OnClickSkillBattleIconCommand command)
	{
		OnClickSkillBattleIconCommand.Invoke(command);
	}

	public virtual void OnInitSkillBattleIcon(OnInitSkillBattleIconCommand command) { }
	public virtual void Execute(OnInitSkillBattleIconCommand command)
	{
		OnInitSkillBattleIconCommand.Invoke(command);
	}

	public virtual void SetEnableSkillBattleIcon(SetEnableSkillBattleIconCommand command) { }
	public virtual void Execute(SetEnableSkillBattleIconCommand command)
	{
		SetEnableSkillBattleIconCommand.Invoke(command);
	}
}
