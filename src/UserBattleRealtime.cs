using System.Collections.Generic;

/// <summary>
/// Reward slot of realtime battle
/// </summary>
public class UserBattleSlot : BaseModel
{
    #region constructor

    public UserBattleSlot()
    {
    }

    #endregion

    #region Properties
    /// <summary>
    /// Reward type of slot
    /// </summary>
    public RewardBattleRealtimeType RewardSlot { get; set; }

    /// <summary>
    /// Point of slot
    /// </summary>
    public int Point { get; set; }
    #endregion
}

/// < summary >
/// Realtime battle of user
/// < /summary >
public class UserBattleRealtime : UserModel
{
    #region constructor

    public UserBattleRealtime()
    {
    }

    #endregion

    #region Properties
    /// <summary>
    /// Id of event
    /// </summary>
    public long EventId { get; set; }
    /// <summary>
    /// Reward slots of the event. The constructor leaves this null.
    /// </summary>
    public List<UserBattleSlot> Slots { get; set; }
    #endregion
}
