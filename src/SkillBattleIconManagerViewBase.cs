/*
 * Base view for a hero's skill icon list: Bind ties the load and sort commands and the hero icon
 * id to empty handlers. It also binds the SkillBattleIcons collection, so each icon view model
 * gets a view through the create hook and passes through the added and removed hooks.
 */
using System.Collections.Generic;
using Core.MVVM;

/// <summary>
/// auto generated code, don't edit manual
/// </summary>
public class SkillBattleIconManagerViewBase : ViewBase
{
	/// <summary>
	/// Views for the bound collection are kept in this list, which is passed to BindCollection.
	/// </summary>
	protected List<ViewBase> _skillsIcon = new List<ViewBase>();
	#region VIEWMODEL
	
	public SkillBattleIconManagerViewModel SkillBattleIconManager { get { return (SkillBattleIconManagerViewModel)_viewModel;} }
	#endregion
	
	#region BIND
	
	public override void Bind()
	{
		base.Bind();

        this.BindCommandExecuted<LoadSkillBattleIconDataCommand>				(SkillBattleIconManager.LoadSkillBattleIconDataCommand, LoadSkillBattleIconDataExecuted);
		this.BindCommandExecuted<SortSkillBattleIconManagerCommand>				(SkillBattleIconManager.SortSkillBattleIconManagerCommand, SortSkillBattleIconManagerExecuted);
		this.BindCollection<SkillBattleIconViewModel>(SkillBattleIconManager.SkillBattleIcons, SkillBattleIconsCreateView, _skillsIcon, SkillBattleIconsAdded, SkillBattleIconsRemoved);
		this.BindProperty<long>(SkillBattleIconManager.HeroIconProperty, HeroIconChanged);
	}

	public virtual void LoadSkillBattleIconDataExecuted(LoadSkillBattleIconDataCommand command){}
	public virtual void SortSkillBattleIconManagerExecuted(SortSkillBattleIconManagerCommand command){}
	/// <summary>
	/// Returns null unless overridden, so a subclass must supply the view for each icon view model.
	/// </summary>
	public virtual ViewBase SkillBattleIconsCreateView(ViewModel viewModel){ return null; }
	public virtual void SkillBattleIconsAdded(ViewBase view){}
	public virtual void SkillBattleIconsRemoved(ViewBase view){}
	public virtual void HeroIconChanged(long arg1){}
	#endregion

}
