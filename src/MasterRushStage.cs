/*
 * Rush stage settings: time-death, turn and battle-attack flags with a time limit, wave ids,
 * music, four background layer lists, environment and banner. Unlike the mission and raid stage
 * records, Waves here holds ids rather than wave objects.
 */
using System.Collections.Generic;
public class MasterRushStage : MasterModel
{
    public string Name { get; set; }
    public string Descrition { get; set; }

    public bool IsTimeDeath { get; private set; }
    public bool IsTurn { get; private set; }
    public int TimeLimit { get; private set; }
    public bool IsBattleAttack { get; private set; }
    public List<long> Waves { get; set; }
    public long BackgroundMusic { get; set; }
    public List<long> ListBackground { get; set; }
    public List<long> ListMidground { get; set; }
    public List<long> ListGround { get; set; }
    public List<long> ListFrontground { get; set; }
    public long Environment { get; set; }
    public long Banner { get; set; }
}
