/*
 * Base view for one skill icon: Bind ties the icon id, cooldown, description and SkillBattle data
 * properties, and the enable, click and init commands, to virtual handlers that do nothing until a
 * subclass overrides them; the SkillBattleIcon accessor casts the attached view model.
 */
using Core.MVVM;

/// <summary>
/// auto generated code, don't edit manual
/// </summary>
public class SkillBattleIconViewBase : ViewBase
{
	#region VIEWMODEL
	
	public SkillBattleIconViewModel SkillBattleIcon { get { return (SkillBattleIconViewModel)_viewModel;} }
	#endregion
	
	#region BIND
	
	public override void Bind()
	{
		base.Bind();

        this.BindProperty<long>(SkillBattleIcon.IconIdProperty, IconIdChanged);
		// The cooldown arrives as a float, unlike the int cooldown of the player list entry.
		this.BindProperty<float>(SkillBattleIcon.CoolDownProperty, CoolDownChanged);
		// Enable, click and init are commands, so their handlers receive the command object rather
		// than a value.
		this.BindCommandExecuted<SetEnableSkillBattleIconCommand>				(SkillBattleIcon.SetEnableSkillBattleIconCommand, SetEnableSkillBattleIconExecuted);
		this.BindProperty<string>(SkillBattleIcon.SkillDescProperty, SkillDescChanged);
		this.BindProperty<SkillBattle>(SkillBattleIcon.SkillBattleDataProperty, SkillBattleDataChanged);
		this.BindCommandExecuted<OnClickSkillBattleIconCommand>				(SkillBattleIcon.OnClickSkillBattleIconCommand, OnClickSkillBattleIconExecuted);
		this.BindCommandExecuted<OnInitSkillBattleIconCommand>				(SkillBattleIcon.OnInitSkillBattleIconCommand, OnInitSkillBattleIconExecuted);
	}

	public virtual void SetEnableSkillBattleIconExecuted(SetEnableSkillBattleIconCommand command){}
	public virtual void OnClickSkillBattleIconExecuted(OnClickSkillBattleIconCommand command){}
	public virtual void OnInitSkillBattleIconExecuted(OnInitSkillBattleIconCommand command){}
	public virtual void CoolDownChanged(float arg1){}
	public virtual void IconIdChanged(long arg1){}
	public virtual void SkillDescChanged(string arg1){}
	public virtual void SkillBattleDataChanged(SkillBattle arg1){}
	#endregion

}
