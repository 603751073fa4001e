using System.Collections.Generic;

/// <summary>
/// How many of each misc item, material and ticket the user holds, by master id. A response puts
/// these items back as their new totals, so a snapshot before a request compared with one after it
/// gives what the request brought.
/// </summary>
public class QuantityData
{
    private readonly Dictionary<long, int> _miscs = new Dictionary<long, int>();
    private readonly Dictionary<long, int> _materials = new Dictionary<long, int>();
    private readonly Dictionary<long, int> _tickets = new Dictionary<long, int>();

    public static QuantityData Current()
    {
        var data = new QuantityData();
        foreach (var misc in DataService<long, UserData>.Instance.GetAll<UserMisc>())
        {
            Add(data._miscs, misc.MasterId, misc.Quantity);
        }
        foreach (var material in DataService<long, UserData>.Instance.GetAll<UserMaterial>())
        {
            Add(data._materials, material.MasterId, material.Quantity);
        }
        foreach (var ticket in DataService<long, UserData>.Instance.GetAll<UserTicket>())
        {
            Add(data._tickets, ticket.MasterId, ticket.Number);
        }
        return data;
    }

    /// <summary>
    /// What grew from last to now, item by item; items that shrank or stayed are left out.
    /// </summary>
    public static QuantityData Compare(QuantityData last, QuantityData now)
    {
        var delta = new QuantityData();
        Gains(delta._miscs, last._miscs, now._miscs);
        Gains(delta._materials, last._materials, now._materials);
        Gains(delta._tickets, last._tickets, now._tickets);
        return delta;
    }

    /// <summary>
    /// One reward per item, holding a user item whose quantity is the amount held here.
    /// </summary>
    public List<RecieveReward> ToRewards()
    {
        var rewards = new List<RecieveReward>();
        foreach (var pair in _miscs)
        {
            rewards.Add(new RecieveReward(RewardType.Misc, new UserMisc { MasterId = pair.Key, Quantity = pair.Value }));
        }
        foreach (var pair in _materials)
        {
            rewards.Add(new RecieveReward(RewardType.Material, new UserMaterial { MasterId = pair.Key, Quantity = pair.Value }));
        }
        foreach (var pair in _tickets)
        {
            rewards.Add(new RecieveReward(RewardType.Ticket, new UserTicket { MasterId = pair.Key, Number = pair.Value }));
        }
        return rewards;
    }

    private static void Add(Dictionary<long, int> counts, long masterId, int number)
    {
        int count;
        counts.TryGetValue(masterId, out count);
        counts[masterId] = count + number;
    }

    private static void Gains(Dictionary<long, int> delta, Dictionary<long, int> last, Dictionary<long, int> now)
    {
        foreach (var pair in now)
        {
            int before;
            last.TryGetValue(pair.Key, out before);
            if (pair.Value > before)
            {
                delta[pair.Key] = pair.Value - before;
            }
        }
    }
}
