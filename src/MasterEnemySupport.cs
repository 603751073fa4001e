/*
    case 000000	1	INT32	enemy_id
    case 000004	2	INT32	init_position[0]
    case 000008	3	INT32	init_position[1]
*/
public class MasterEnemySupport : BaseModel
{
    /// <summary>
    /// Spawn position of a supporting enemy, as the X and Y halves of init_position.
    /// </summary>
    public MasterEnemySupport() { }

    public long EnemyId { get; set; }

    public float InitPosX { get; set; }

    public float InitPosY { get; set; }
}
