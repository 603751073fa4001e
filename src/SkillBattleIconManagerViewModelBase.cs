/*
 * Holds the skill icon manager's index, a hero icon value and a collection of icon view models,
 * plus commands to sort, create and load icons. InitViewModel binds each signal to its empty
 * virtual handler, then creates both property backing fields and the collection. All of these are
 * null before it runs.
 */
using Core.MVVM;

[ViewModel(typeof (SkillBattleIconManagerView))]
public class SkillBattleIconManagerViewModelBase : ViewModel
{
	public PropertyChange<int> IndexProperty;
	/// <summary>
	/// Index and HeroIcon are non-virtual wrappers, unlike the handlers, and no range is enforced
	/// on either.
	/// </summary>
	public int Index
	{
		get{ return IndexProperty.Value; }
		set{ IndexProperty.Value = value; }
	}
	
	/// <summary>
	/// None of the handlers here add, remove or reorder items, so sorting and creation happen only
	/// in overrides.
	/// </summary>
	public ModelCollection<SkillBattleIconViewModel> SkillBattleIcons;

	public Signal<SortSkillBattleIconManagerCommand> SortSkillBattleIconManagerCommand;
	public virtual void SortSkillBattleIconManager (SortSkillBattleIconManagerCommand command)
	{
	}

	public virtual void Execute (SortSkillBattleIconManagerCommand command)
	{	
		SortSkillBattleIconManagerCommand.Invoke (command);
	}
	
	public Signal<CreateSkillBattleIconCommand> CreateSkillBattleIconCommand;
	public virtual void CreateSkillBattleIcon (CreateSkillBattleIconCommand command)
	{
	}

	public virtual void Execute (CreateSkillBattleIconCommand command)
	{	
		CreateSkillBattleIconCommand.Invoke (command);
	}
	
	public PropertyChange<long> HeroIconProperty;
	public long HeroIcon
	{
		get{ return HeroIconProperty.Value; }
		set{ HeroIconProperty.Value = value; }
	}
	
	public Signal<LoadSkillBattleIconDataCommand> LoadSkillBattleIconDataCommand;
	public virtual void LoadSkillBattleIconData (LoadSkillBattleIconDataCommand command)
	{
	}

	public virtual void Execute (LoadSkillBattleIconDataCommand command)
	{	
		LoadSkillBattleIconDataCommand.Invoke (command);
	}
	
	/// <summary>
	/// Calling this again replaces SkillBattleIcons with a newly created collection, so items added
	/// to the old one can no longer be reached through this field.
	/// </summary>
	public override void InitViewModel ()
	{
		base.InitViewModel ();
		SortSkillBattleIconManagerCommand = new Signal<SortSkillBattleIconManagerCommand> (this);
		SortSkillBattleIconManagerCommand.MainCallback = SortSkillBattleIconManager;
		CreateSkillBattleIconCommand = new Signal<CreateSkillBattleIconCommand> (this);
		CreateSkillBattleIconCommand.MainCallback = CreateSkillBattleIcon;
		LoadSkillBattleIconDataCommand = new Signal<LoadSkillBattleIconDataCommand> (this);
		LoadSkillBattleIconDataCommand.MainCallback = LoadSkillBattleIconData;
		IndexProperty = new PropertyChange<int>();
		HeroIconProperty = new PropertyChange<long>();
		SkillBattleIcons = new ModelCollection<SkillBattleIconViewModel>();
	}
}
