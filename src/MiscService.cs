/*
 * Mirrors the material service for miscellaneous items. It reads MasterMisc records and keeps a
 * matching UserMisc per master id in TempData, creating a zero-quantity placeholder with Id -1
 * when none is found.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiscService : Service<MiscService>
{
    public MasterMisc GetMasterMiscById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterMisc>(id);
    }

    public List<MasterMisc> GetAllMasterMisc()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterMisc>();
    }

    public List<UserMisc> GetOrCreateAllUserMisc()
    {
        var miscs = GetAllMasterMisc();
        var list = new List<UserMisc>();
        foreach (var master in miscs)
        {
            var user = GetOrCreateUserMisc(master.Id);
            list.Add(user);
        }
        return list;
    }

    public UserMisc GetOrCreateUserMisc(long masterId)
    {
        var user = Service<TempData>.Instance.GetAll<UserMisc>().FirstOrDefault(m => m.MasterId.Equals(masterId));
        if (user == null)
        {
            user = new UserMisc
            {
                Id = -1,
                MasterId = masterId,
                Quantity = 0
            };
            Service<TempData>.Instance.PutFakeModel(user);
        }

        return user;
    }

    public UserMisc AddMiscQuantity(MasterMisc masterMisc, int quantity)
    {
        Debug.LogError("Need remove");
        var item = GetOrCreateUserMisc(masterMisc.Id);
        if (item != null)
        {
            item.Quantity += quantity;
            // The updated record is written back with PutFakeModel only, so no Put callback or
            // completion step is involved here.
            Service<TempData>.Instance.PutFakeModel(item);
        }
        return item;
    }
}
