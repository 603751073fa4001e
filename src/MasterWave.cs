using System.Collections.Generic;

/// <summary>
/// One wave of a mission or stage: the enemies it puts on the field and the music it plays.
/// </summary>
public class MasterWave : MasterModel
{
    public List<EnemyOfWave> Enemies { get; private set; }

    public long BackgroundMusic { get; private set; }
}
