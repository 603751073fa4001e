/*
 * Holds the leader's hit points and facing plus one summon command, all created in InitViewModel
 * after the inherited setup.
 */
using Core.MVVM;

[ViewModel(typeof (LeaderBattleView))]
public class LeaderBattleViewModelBase : ViewModel
{
	public PropertyChange<float> CurrentHPProperty;
	/// <summary>
	/// Unlike the summon handler, CurrentHP and Direction are not virtual, so subclasses cannot
	/// override their access. No range is checked on either value.
	/// </summary>
	public float CurrentHP
	{
		get{ return CurrentHPProperty.Value; }
		set{ CurrentHPProperty.Value = value; }
	}
	
	public PropertyChange<int> DirectionProperty;
	public int Direction
	{
		get{ return DirectionProperty.Value; }
		set{ DirectionProperty.Value = value; }
	}
	
	public Signal<SummonHeroCommand> SummonHeroCommand;
	public virtual void SummonHero (SummonHeroCommand command)
	{
	}

	public virtual void Execute (SummonHeroCommand command)
	{	
		SummonHeroCommand.Invoke (command);
	}
	
	public override void InitViewModel ()
	{
		base.InitViewModel ();
		SummonHeroCommand = new Signal<SummonHeroCommand> (this);
		SummonHeroCommand.MainCallback = SummonHero;
		CurrentHPProperty = new PropertyChange<float>();
		DirectionProperty = new PropertyChange<int>();
	}
}
