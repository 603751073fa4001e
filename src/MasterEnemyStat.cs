/// <summary>
/// Enemy stat record that adds a SupportForBoss flag to the hero stat base.
/// </summary>
public class MasterEnemyStat : MasterHeroStatBase
{
    public MasterEnemyStat() { }

    public bool SupportForBoss { get; set; }
}
