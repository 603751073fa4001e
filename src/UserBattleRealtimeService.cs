/*
 * Keeps per-event reward point counters for realtime multi battles, one UserBattleRealtime record
 * per event with a slot for each reward panel type. The SaveSlotRewardPoint overloads find the
 * record for an event and add points to the AllPanel slot or to the panel slot mapped from the
 * played MasterSlotType, or create a record through CreateNewSlotRewardPoint when none exists.
 * After each addition ReciveReward looks the event's records up again and subtracts the first
 * reward entry's point cost from slots that have reached it. CurrentMode must be set before the
 * overload that computes points, since GetPointReward reads its values from the mode matching it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.multi;
using uFrame.Kernel;

public class UserBattleRealtimeService : Service<UserBattleRealtimeService>
{
    /// <summary>
    /// Difficulty used by GetPointReward to choose which mode's point values apply.
    /// </summary>
    public BattleMultiDifficultType CurrentMode { get; set; }

    /// <summary>
    /// Maps a played slot to its reward panel type; None and any unlisted value map to AllPanel.
    /// </summary>
    public RewardBattleRealtimeType GetRewardBattleRealtimeTypeBySlotType(MasterSlotType type)
    {
        switch(type)
        {
            case MasterSlotType.None:
                return RewardBattleRealtimeType.AllPanel;
            case MasterSlotType.Def:
                return RewardBattleRealtimeType.PanelDef;
            case MasterSlotType.Atk1:
                return RewardBattleRealtimeType.PanelAtk1;
            case MasterSlotType.Atk2:
                return RewardBattleRealtimeType.PanelAtk2;
            case MasterSlotType.Support:
                return RewardBattleRealtimeType.PanelSupport;
            default:
                return RewardBattleRealtimeType.AllPanel;
        }
    }

    /// <summary>
    /// Only the first Reward entry decides whether the shared AllPanel slot or the slot's own panel
    /// gets the points.
    /// </summary>
    public void SaveSlotRewardPoint(long eventId, MasterSlotType type, int point)
    {
        // Get MasterBattleMultiEvent
        MasterBattleMultiEvent masterBattleMultiEvent = DataService<long, MasterData>.Instance.Get<MasterBattleMultiEvent>(eventId);

        // Get UserBattleRealtimeList
        List<UserBattleRealtime> userBattleRealtimes = DataService<long, UserData>.Instance.GetAll<UserBattleRealtime>();

        // The loop has no break, so when several records share the event id the last one is used.
        UserBattleRealtime userBattleRealtime = null;
        // compare and Cache with event Id
        foreach (var realtime in userBattleRealtimes)
        {
            if (realtime.EventId == eventId)
            {
                userBattleRealtime = realtime;
            }
        }

        if (userBattleRealtime != null)
        {
            // With no Reward entries nothing is added, even though the record exists.
            if (masterBattleMultiEvent.Reward.Count > 0)
            {
                MasterRewardBattleRealtime masterRewardBattleRealtime = masterBattleMultiEvent.Reward[0];

                if (masterRewardBattleRealtime.Type == RewardBattleRealtimeType.AllPanel)
                {
                    foreach (var slot in userBattleRealtime.Slots)
                    {
                        if (slot.RewardSlot == RewardBattleRealtimeType.AllPanel)
                        {
                            slot.Point += point;
                            // Runs once for each matching slot, subtracting the reward cost from
                            // slots whose points now reach it.
                            ReciveReward(eventId, type);
                        }
                    }
                }
                else
                {
                    foreach (var slot in userBattleRealtime.Slots)
                    {
                        // The panel type is recomputed for each slot; a None slot maps to the
                        // AllPanel slot here as well.
                        if (slot.RewardSlot == GetRewardBattleRealtimeTypeBySlotType(type))
                        {
                            slot.Point += point;
                            ReciveReward(eventId, type);
                        }
                    }
                }
            }
        }
        else
        {
            // Create new glob user point temp in UserBattleRealtime
            CreateNewSlotRewardPoint(eventId, type, point);
        }
    }

    /// <summary>
    /// Looks up the point for the current mode and the played slot's panel, then adds it; it
    /// branches on the event's RewardType rather than on the first reward's Type like the other
    /// overload. Example: Character drop, slot Atk1, mode Atk1PanelPoint 20 adds 20 to the
    /// PanelAtk1 slot.
    /// </summary>
    public void SaveSlotRewardPoint(long eventId, MasterSlotType type)
    {
        // Get MasterBattleMultiEvent
        MasterBattleMultiEvent masterBattleMultiEvent = DataService<long, MasterData>.Instance.Get<MasterBattleMultiEvent>(eventId);

        // Get UserBattleRealtimeList
        List<UserBattleRealtime> userBattleRealtimes = DataService<long, UserData>.Instance.GetAll<UserBattleRealtime>();

        UserBattleRealtime userBattleRealtime = null;
        // compare and Cache with event Id
        var rewardPointType = GetRewardBattleRealtimeTypeBySlotType(type);
        // Computed before the lookup so the same value seeds a new record; it is 0 when no mode
        // matches CurrentMode.
        int point = GetPointReward(masterBattleMultiEvent, rewardPointType);
        foreach (var realtime in userBattleRealtimes)
        {
            if (realtime.EventId == eventId)
            {
                userBattleRealtime = realtime;
            }
        }

        if (userBattleRealtime != null)
        {
            // A RewardType other than All or Character adds nothing to an existing record.
            if (masterBattleMultiEvent.RewardType == BattleRealtimeDropType.All)
            {
                foreach (var slot in userBattleRealtime.Slots)
                {
                    if (slot.RewardSlot == RewardBattleRealtimeType.AllPanel)
                    {
                        slot.Point += point;
                        ReciveReward(eventId, type);
                    }
                }
            }
            else if (masterBattleMultiEvent.RewardType == BattleRealtimeDropType.Character)
            {
                foreach (var slot in userBattleRealtime.Slots)
                {
                    // In Character mode only the slot whose panel matches the played slot gets the
                    // points.
                    if (slot.RewardSlot == rewardPointType)
                    {
                        slot.Point += point;
                        ReciveReward(eventId, type);
                    }
                }
            }

        }
        else
        {
            // Create new glob user point temp in UserBattleRealtime
            CreateNewSlotRewardPoint(eventId, type, point);
        }
    }

    /// <summary>
    /// Uses the first mode whose difficulty equals CurrentMode and returns that mode's point field
    /// for the panel; with no matching mode it returns 0.
    /// </summary>
    public int GetPointReward(MasterBattleMultiEvent masterBattleMultiEvent, RewardBattleRealtimeType rewardPointType)
    {
        foreach (var masterBattleRealtimeMode in masterBattleMultiEvent.Modes)
        {
            if (masterBattleRealtimeMode.DifficultMode == CurrentMode)
            {
                switch (rewardPointType)
                {
                    case RewardBattleRealtimeType.AllPanel:
                        return masterBattleRealtimeMode.AllPanelPoint;
                    case RewardBattleRealtimeType.PanelAtk1:
                        return masterBattleRealtimeMode.Atk1PanelPoint;
                    case RewardBattleRealtimeType.PanelAtk2:
                        return masterBattleRealtimeMode.Atk2PanelPoint;
                    case RewardBattleRealtimeType.PanelDef:
                        return masterBattleRealtimeMode.DefPanelPoint;
                    case RewardBattleRealtimeType.PanelSupport:
                        return masterBattleRealtimeMode.SupportPanelPoint;
                    default:
                        return masterBattleRealtimeMode.AllPanelPoint;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds a record with Id -1 and five slots whose reward types are the enum values 0 through 4
    /// cast in order; only the slot matching the panel mapped from type starts with the point,
    /// whatever the event's reward settings.
    /// </summary>
    public void CreateNewSlotRewardPoint(long eventId, MasterSlotType type, int point)
    {
        UserBattleRealtime newUserBattleRealtime = new UserBattleRealtime();
        newUserBattleRealtime.Id = -1;
        newUserBattleRealtime.EventId = eventId;
        newUserBattleRealtime.Slots = new List<UserBattleSlot>();

        for (int i = 0; i < 5; i++)
        {
            UserBattleSlot userBattleSlot = new UserBattleSlot();
            userBattleSlot.Point = 0;
            userBattleSlot.RewardSlot = (RewardBattleRealtimeType)i;
            if (userBattleSlot.RewardSlot == GetRewardBattleRealtimeTypeBySlotType(type))
            {
                userBattleSlot.Point = point;
                // Runs before the new record is handed to Put, so its lookup by event id covers
                // only records already stored for the event.
                ReciveReward(eventId, type);
            }
            newUserBattleRealtime.Slots.Add(userBattleSlot);
        }

        // Hands the record to the user data store with an empty completion callback.
        DataService<long, UserData>.Instance.Put(newUserBattleRealtime, () =>
        {
        });
    }

    /// <summary>
    /// For each stored record of the event, subtracts the first reward's Point once from the
    /// AllPanel slots or from the slot mapped from type, according to that reward's Type; leftover
    /// points carry over. Example: cost 100 and a slot at 250 leaves 150 after one call.
    /// </summary>
    public void ReciveReward(long eventId, MasterSlotType type)
    {
        // Get MasterBattleMultiEvent
        MasterBattleMultiEvent masterBattleMultiEvent = DataService<long, MasterData>.Instance.Get<MasterBattleMultiEvent>(eventId);

        // Get UserBattleRealtimeList
        List<UserBattleRealtime> userBattleRealtimes = DataService<long, UserData>.Instance.GetAll<UserBattleRealtime>();

        foreach (var realtime in userBattleRealtimes)
        {
            if (realtime.EventId == eventId)
            {
                if (masterBattleMultiEvent.Reward.Count > 0)
                {
                    MasterRewardBattleRealtime masterRewardBattleRealtime = masterBattleMultiEvent.Reward[0];
                    MasterRewardPackage masterRewardPackage = DataService<long, MasterData>.Instance.Get<MasterRewardPackage>(masterRewardBattleRealtime.RewardPackageId);

                    if (masterRewardBattleRealtime.Type == RewardBattleRealtimeType.AllPanel)
                    {
                        foreach (var slot in realtime.Slots)
                        {
                            // A slot below the cost is left unchanged; a slot exactly at the cost
                            // drops to 0.
                            if (slot.RewardSlot == RewardBattleRealtimeType.AllPanel && slot.Point >= masterRewardBattleRealtime.Point)
                            {
                                slot.Point -= masterRewardBattleRealtime.Point;
                            }
                        }
                    }
                    else
                    {
                        foreach (var slot in realtime.Slots)
                        {
                            if (slot.RewardSlot == GetRewardBattleRealtimeTypeBySlotType(type) && slot.Point >= masterRewardBattleRealtime.Point)
                            {
                                slot.Point -= masterRewardBattleRealtime.Point;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first mode with the given difficulty, or null when none matches; it takes the
    /// difficulty as a parameter instead of reading CurrentMode.
    /// </summary>
    public MasterBattleRealtimeMode GetBattleRealtimeMode(MasterBattleMultiEvent multiEvent, BattleMultiDifficultType difficultType)
    {
        foreach (var mode in multiEvent.Modes)
        {
            if (mode.DifficultMode == difficultType)
            {
                return mode;
            }
        }
        return null;
    }
}
