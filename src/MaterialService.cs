/*
 * Manages the player's material counts held in TempData, pairing each material master record with
 * a user record. Lookups that find no user record create a placeholder with Id -1 and register it
 * through PutFakeModel, so callers get a non-null record for any master id. Quantity changes
 * mutate the record first and then persist it with Put. On success, the caller's callback runs and
 * Rainbow materials are logged to analytics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MaterialService : Service<MaterialService>
{
    private UserMaterial _rainbow;
    public UserMaterial Rainbow
    {
        get
        {
            // The cache fills only when a Rainbow master exists; otherwise it stays null and the
            // lookup is retried on the next access. When several Rainbow masters exist, the first
            // in master-data order is used.
            if (_rainbow == null)
            {
                var rainbowMaster = Instance.GetAllMasterModelByType(HeroType.Rainbow).FirstOrDefault();
                if (rainbowMaster != null)
                    _rainbow = Instance.GetOrCreateUserModel(rainbowMaster.Id);
            } 
            return _rainbow;
        }
    }

    public List<MasterMaterial> GetAllMasterModelByType(HeroType type)
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterMaterial>().Where(x => x.Type == type).ToList();
    }

    public List<MasterMaterial> GetAllMasterModel()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterMaterial>();
    }

    public MasterMaterial GetMasterById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterMaterial>(id);
    }

    public List<UserMaterial> GetOrCreateAllUserModel()
    {
        var materials = this.GetAllMasterModel();
        var list = new List<UserMaterial>();
        foreach (var master in materials)
        {
            var user = GetOrCreateUserModel(master.Id);
            list.Add(user);
        }
        return list;
    }

    public UserMaterial GetOrCreateUserModel(long masterId)
    {
        // Matches on MasterId rather than Id, because placeholders all share Id -1.
        var user = Service<TempData>.Instance.GetAll<UserMaterial>().FirstOrDefault(x => x.MasterId.Equals(masterId));
        if (user == null)
        {
            user = CreateUserModel(masterId);
            Service<TempData>.Instance.PutFakeModel(user);
        }
        return user;
    }

    private UserMaterial CreateUserModel(long masterId)
    {
        var user = new UserMaterial()
        {
            Id = -1,
            MasterId = masterId
        };
        return user;
    }

    public void UpdateUserMaterial(UserMaterial user, Action onSuccess = null)
    {
        Service<TempData>.Instance.Put(user, onSuccess);
    }

    public int GetQuantity(long masterId)
    {
        var user = GetOrCreateUserModel(masterId);
        return user.Quantity;
    }

    public void AddQuantity(UserMaterial user, int add, string logLabel, Action onSuccess = null)
    {
        if (user == null)
        {
            Debug.LogError("Null user material");
            return;
        }

        // The in-memory quantity changes before Put is called, so readers see the new value before
        // the save completes. A negative add lowers it.
        user.Quantity += add;
        UpdateUserMaterial(user, () =>
        {
            if (onSuccess != null)
                onSuccess();
            // Analytics runs after the caller's callback, only for Rainbow materials, and logs the
            // delta and the resulting total.
            if (user.Master.Type == HeroType.Rainbow)
            {
                GoogleAnalyticHelper.Instance.LogRainbow(logLabel, add, user.Quantity);
            }
        });
    }

    public UserMaterial RemoveQuantity(UserMaterial user, int remove, string logLabel, Action onSuccess = null)
    {
        user.Quantity -= remove;
        UpdateUserMaterial(user, () =>
        {
            if (onSuccess != null)
                onSuccess();
            if (user.Master.Type == HeroType.Rainbow)
            {
                // Logs the removal as a negative delta: removing 3 from 10 logs -3 with a total of
                // 7.
                GoogleAnalyticHelper.Instance.LogRainbow(logLabel, -remove , user.Quantity);
            }
        });
        return user;
    }
}
