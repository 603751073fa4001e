/*
 * Holds the summon icon's info and two click commands. InitViewModel runs the inherited setup,
 * binds each signal's MainCallback to its empty virtual handler, and creates the IconInfo backing
 * field, so none of these can be used before it runs.
 */
using Core.MVVM;
using UniRx;

[ViewModel(typeof (HeroSummonIconView))]
public class HeroSummonIconViewModelBase : ViewModel
{
	public override void InitViewModel ()
	{
		base.InitViewModel ();
		OnClickHeroSummonIconCommand = new Signal<OnClickHeroSummonIconCommand> (this);
		OnClickHeroSummonIconCommand.MainCallback = OnClickHeroSummonIcon;
		OnUnClickHeroSummonIconCommand = new Signal<OnUnClickHeroSummonIconCommand> (this);
		OnUnClickHeroSummonIconCommand.MainCallback = OnUnClickHeroSummonIcon;
		IconInfoProperty = new PropertyChange<LeaderHelper> ();
	}
	/// <summary>
	/// Stays null until InitViewModel; nothing here checks the values written through IconInfo.
	/// </summary>
	public PropertyChange<LeaderHelper> IconInfoProperty;
	public virtual LeaderHelper IconInfo {
		get{ return IconInfoProperty.Value; }
		set{ IconInfoProperty.Value = value; }
	}
	
	public Signal<OnClickHeroSummonIconCommand> OnClickHeroSummonIconCommand;
	public virtual void OnClickHeroSummonIcon (OnClickHeroSummonIconCommand command)
	{
	}

	/// <summary>
	/// Click and unclick keep no pressed flag here, so an unclick with no prior click still reaches
	/// its handler.
	/// </summary>
	public virtual void Execute (OnClickHeroSummonIconCommand command)
	{	
		OnClickHeroSummonIconCommand.Invoke (command);
	}
	
	public Signal<OnUnClickHeroSummonIconCommand> OnUnClickHeroSummonIconCommand;
	public virtual void OnUnClickHeroSummonIcon (OnUnClickHeroSummonIconCommand command)
	{
	}

	public virtual void Execute (OnUnClickHeroSummonIconCommand command)
	{	
		OnUnClickHeroSummonIconCommand.Invoke (command);
	}
}
