using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the battles of the last arena and mission balance tests, so the cheat panel can play a
/// range of them again.
/// </summary>
public class BattleTestBalanceService : Service<BattleTestBalanceService>
{
    public List<BattleDetailArena> ArenaDetails { get; set; }

    public List<BattleDetailMision> MissionDetails { get; set; }

    /// <summary>
    /// Plays again up to count battles of the last arena balance test, from index from on.
    /// </summary>
    public void PrepareForReplayBattleArenaBalance(int from, int count)
    {
        List<BattleDetailArena> details = Range(ArenaDetails, from, count);
        if (details.Count > 0)
        {
            BattleManager.Instance.PlayBattleTestArenaBalance(details);
        }
    }

    /// <summary>
    /// Plays again up to count battles of the last mission balance test, from index from on.
    /// </summary>
    public void PrepareForReplayBattleMissionBalance(int from, int count)
    {
        List<BattleDetailMision> details = Range(MissionDetails, from, count);
        if (details.Count > 0)
        {
            BattleManager.Instance.PlayBattleTestMissionBalance(details);
        }
    }

    static List<T> Range<T>(List<T> details, int from, int count)
    {
        if (details == null)
        {
            Debug.Log("No balance test to replay");
            return new List<T>();
        }
        return details.Skip(from).Take(count).ToList();
    }
}
