using System.Collections.Generic;

/// <summary>
/// CRM event.
/// </summary>
[FirstLetterLowercase]
public class UserCRMEvent : BaseModel
{
    #region Constructor

    public UserCRMEvent()
    {
    }

    #endregion

    #region Property

    /// <summary>
    /// Master Id CRM event.
    /// </summary>
    public long MasterEventId { get; set; }

    /// <summary>
    /// Device which player used to join this event.
    /// </summary>
    public DeviceType DeviceType { get; set; }

    /// <summary>
    /// CRM event status of user.
    /// </summary>
    public UserCRMEventStatus EventStatus { get; set; }

    /// <summary>
    /// List rewards which user received
    /// </summary>
    public List<UserCRMReward> ListReward { get; set; }

    /// <summary>
    /// Check did receive reward
    /// </summary>
    /// <returns></returns>
    public bool DidReceiveFullReward()
    {
        // Only events in the DONE state can count as fully rewarded.
        if (EventStatus != UserCRMEventStatus.DONE)
            return false;

        // Assumes the master event exists for MasterEventId.
        var CrmEvent = DataService<long, MasterData>.Instance.Get<MasterCRMEvent>(MasterEventId);
        // Returns false when there are no triggers, so an event with no triggers never counts as
        // fully rewarded.
        if (CrmEvent.MasterPartnerTriggers.Count == 0)
            return false;

        foreach (var trigger in CrmEvent.MasterPartnerTriggers)
            if (!DidReceiveReward(trigger))
                return false;

        return true;
    }

    /// <summary>
    /// Check  did user receive given reward
    /// </summary>
    /// <param name="trigger"></param>
    /// <returns></returns>
    public bool DidReceiveReward(MasterCRMPartnerTrigger trigger)
    {
        // A trigger without an id is never counted as received.
        if (string.IsNullOrEmpty(trigger.TriggerId))
            return false;

        // Matched by TriggerId. ListReward must be non-null.
        foreach (var eventReward in ListReward)
            if (eventReward.TriggerId == trigger.TriggerId)
                return true;

        return false;

    }

    #endregion
}
