/// <summary>
/// Rate value for one difficulty; only Difficulty is publicly settable.
/// </summary>
public class MasterEncounterRaidRate : BaseModel
{
    public DifficultyType Difficulty { get; set; }

    public float Rate { get; private set; }
}
