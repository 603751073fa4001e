/// <summary>
/// Counts elapsed battle time upward as the ticks since the start times TickInterval, truncated to
/// an int.
/// </summary>
public class BattleNotLimitTimeViewModel : BattleNotLimitTimeViewModelBase
{
	public override void UpdateTick()
	{
		base.UpdateTick();

		int difTick = 0;

		if(_isStarting)
		{
			difTick = Tick - _bufferTick;
		}

		CurrentTime = (int)(difTick * TickInterval);
	}

}
