using System;
using System.Collections.Generic;
using System.Linq;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;
using UnityEngine;

/// <summary>
/// The player's equips and the equip master data: lookups, the equip box and its expansion, and the
/// requests that level up, equip and take off an equip.
/// </summary>
public class EquipService : Service<EquipService>
{
    private EventListener _collectionListener;

    private HashSet<long> _collectedIds;

    /// <summary>
    /// Forgets the collected equips of an earlier login; they are read again from the user data on
    /// the next lookup, and again whenever a collection record changes.
    /// </summary>
    public void Init()
    {
        _collectedIds = null;
        DataService<long, UserData>.Instance.RemoveListener(_collectionListener);
        _collectionListener = DataService<long, UserData>.Instance.OnAllDataChange(delegate(DataChangeInfo<long> info)
        {
            if (info.ModelType == typeof(UserEquipCollection))
            {
                _collectedIds = null;
            }
        }, null);
    }

    /// <summary>
    /// Rates and the damage of critical, counter and lethal hits are percentages; every other stat
    /// is a plain amount.
    /// </summary>
    public static StatValueType ValueTypeOf(StatType statType)
    {
        switch (statType)
        {
            case StatType.CriticalRate:
            case StatType.CounterRate:
            case StatType.LethalRate:
            case StatType.BlockRate:
            case StatType.SpeedAttackRate:
            case StatType.CriticalDamage:
            case StatType.CounterDamage:
            case StatType.LethalDamage:
                return StatValueType.Percent;
            default:
                return StatValueType.Unit;
        }
    }

    public int TotalUserEquip
    {
        get { return DataService<long, UserData>.Instance.Count<UserEquip>(); }
    }

    public MasterEquip GetMasterEquipById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterEquip>(id);
    }

    public List<MasterEquip> GetAllMasterEquips()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterEquip>();
    }

    public UserEquip GetUserEquipById(long id)
    {
        return DataService<long, UserData>.Instance.Get<UserEquip>(id);
    }

    /// <summary>
    /// A list of its own, so the caller may sort or change it without touching the user data.
    /// </summary>
    public List<UserEquip> GetAllUserEquipsClone()
    {
        return new List<UserEquip>(DataService<long, UserData>.Instance.GetAll<UserEquip>());
    }

    /// <summary>
    /// Ordered as the bag shows them: rarity, then level, creation time and id.
    /// </summary>
    public List<UserEquip> GetAllUserEquipsByOrder(SortDirection sortDirection)
    {
        List<UserEquip> equips = GetAllUserEquipsClone();
        var comparer = new EquipViewModel.UserEquipComparer(sortDirection);
        equips.Sort(comparer.CompareUserEquip);
        return equips;
    }

    public bool IsCollected(long masterEquipId)
    {
        if (_collectedIds == null)
        {
            _collectedIds = new HashSet<long>(DataService<long, UserData>.Instance.GetAll<UserEquipCollection>().Select(x => x.MasterEquipId));
        }
        return _collectedIds.Contains(masterEquipId);
    }

    /// <summary>
    /// Gives the equip every fixed stat of its master and one of the randomized stats, picked by
    /// their rates, each with a value between the stat's From and To.
    /// </summary>
    public void ChooseRandomProperties(UserEquip equip)
    {
        MasterEquip master = equip.Master;
        equip.Stats.Clear();
        foreach (MasterStat stat in master.FixedStats)
        {
            equip.InsertOrUpdateStat(stat.StatType, UnityEngine.Random.Range(stat.From, stat.To), true);
        }
        List<MasterStat> randomized = master.RandomizedStats;
        if (randomized == null || randomized.Count == 0)
        {
            return;
        }
        float totalRate = randomized.Sum(x => x.Rate);
        float roll = UnityEngine.Random.Range(0f, totalRate);
        MasterStat chosen = randomized[randomized.Count - 1];
        foreach (MasterStat stat in randomized)
        {
            if (roll < stat.Rate)
            {
                chosen = stat;
                break;
            }
            roll -= stat.Rate;
        }
        equip.InsertOrUpdateStat(chosen.StatType, UnityEngine.Random.Range(chosen.From, chosen.To), false);
    }

    /// <summary>
    /// True, after telling the player, when the player holds more equips than the box has slots.
    /// </summary>
    public bool CheckFullbox()
    {
        UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
        if (TotalUserEquip > userInfo.TotalEquipSlot)
        {
            ShowFullbox();
            return true;
        }
        return false;
    }

    /// <summary>
    /// The equip box is full: the player may expand it or go to the equip menu to sell.
    /// </summary>
    public void ShowFullbox()
    {
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = Localize.Get("FullEquipBoxTitle"),
            Content = Localize.Get("FullEquipBoxMessage"),
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"),
            CallbackNo = () =>
            {
                uFrameKernel.Instance.Publish(new OpenScreenCommand()
                {
                    ContentType = typeof(EquipmentMenuViewModel)
                });
            },
            CallbackYes = () =>
            {
                ShowExpandEquipBox();
            }
        });
    }

    /// <summary>
    /// Opens the expand popup; its controller runs callbackYes once the box grew, callbackNo on
    /// cancel and callbackGotoShop when the player goes to buy rubies.
    /// </summary>
    public void ShowExpandEquipBox(Action callbackYes = null, Action callbackNo = null, Action callbackGotoShop = null)
    {
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(ExpandEquipBoxViewModel),
            OnCreatedViewModel = vm =>
            {
                var expand = vm as ExpandEquipBoxViewModel;
                if (expand != null)
                {
                    expand.CallbackYes = callbackYes;
                    expand.CallbackNo = callbackNo;
                    expand.CallbackGotoShop = callbackGotoShop;
                }
            }
        });
    }

    /// <summary>
    /// Feeds the materials to the base equip; the server's answer updates the equips.
    /// </summary>
    public void RunLevelUp(UserEquip baseEquip, List<UserEquip> materialEquips, Action onSuccess, Action<StatusCode> onError)
    {
        var request = new EquipLevelUpRequest();
        request.targetEquip = baseEquip.Id;
        request.materialEquip = materialEquips.Select(x => x.Id).ToList();
        request.Request(onSuccess, onError);
    }

    /// <summary>
    /// Puts the equip into the hero's slot.
    /// </summary>
    public void RunEquipToHero(UserHero hero, UserEquip equip, int slot, Action onSuccess, Action<StatusCode> onError)
    {
        var request = new HeroCarryEquipRequest();
        request.heroId = hero.Id;
        request.equipId = equip.Id;
        request.slotIndex = slot;
        request.Request(onSuccess, onError);
    }

    /// <summary>
    /// Takes the equip off the hero.
    /// </summary>
    public void RunTakeOffEquip(UserHero hero, UserEquip equip, Action onSuccess, Action<StatusCode> onError)
    {
        var request = new HeroRemoveEquipRequest();
        request.heroId = hero.Id;
        request.equipId = equip.Id;
        request.Request(onSuccess, onError);
    }
}
