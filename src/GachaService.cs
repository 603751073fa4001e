/*
 * Looks up gacha records and master definitions and sends gacha purchase requests. Per-user gacha
 * records come from TempData by master id; when none exists, a placeholder is built and stored
 * there. Group records come from user data, with an unstored default when absent. Purchases send
 * the gacha's master id, and optionally a group id, and pass back hero ids or equip ids.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;

public class GachaService : Service<GachaService>
{
    /// <summary>
    /// Builds a record with Id -1 and only the master id set.
    /// </summary>
    private UserGacha CreateUserGacha(long masterId)
    {
        return new UserGacha()
        {
            Id = -1,
            MasterId = masterId,
        };
    }
    public UserGacha GetOrCreateUserByMaster(long masterId)
    {
        var userGacha = Service<TempData>.Instance.GetAll<UserGacha>().FirstOrDefault(x => { return x.MasterId.Equals(masterId); });
        if (userGacha == null)
        {
            userGacha = CreateUserGacha(masterId);
            // Storing the placeholder lets a later lookup for the same master id return it instead
            // of building another.
            Service<TempData>.Instance.PutFakeModel(userGacha, null);
        }
        return userGacha;
    }

    public UserGachaGroup GetUserGachaGroup(long mastergroupId)
    {
        var list = DataService<long, UserData>.Instance.GetAll<UserGachaGroup>();
        var item = DataService<long, UserData>.Instance.GetAll<UserGachaGroup>().FirstOrDefault(x => { return x.MasterGroupId.Equals(mastergroupId); });
        // The default is not stored, so each miss returns a new object with LimitedNumber 0.
        if(item == null)
        {
            item = new UserGachaGroup();
            item.MasterGroupId = mastergroupId;
            item.LimitedNumber = 0;
        }

        return item;
    }
    public List<UserGacha> GetValidUserGachas()
    {
        var userGachas = new List<UserGacha>();
        var models = DataService<long, MasterData>.Instance.GetAll<MasterGacha>();
        // A record is fetched or created for each master gacha, so placeholders are stored even
        // for gachas that end up filtered out by IsValid.
        foreach (var model in models)
        {
            var userGacha = GetOrCreateUserByMaster(model.Id);
            if (userGacha.IsValid)
            {
                userGachas.Add(userGacha);
            }
        }
        return userGachas;
    }

    public MasterGacha GetMasterGacha(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterGacha>(id);
    }
    public MasterItemPackage GetItemPackageById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterItemPackage>(id);
    }
    public List<MasterGachaBanner> GetAllBanners()
    {
        return DataService<long, MasterData>.Instance.GetAll<MasterGachaBanner>();
    }

    public void GetResult(UserGacha gacha, Action<List<long>> onSuccess, Action<StatusCode> onError)
    {
        new GachaBuyRequest()
        {
            masterId = gacha.MasterId,
        }
        .Request<GachaBuyResponse>((res) =>
        {
            if (onSuccess != null)
            {
                // Any hero ids win; otherwise the equip ids are passed on, even when that list is
                // empty.
                if (res.userHeroIds.Count > 0)
                {
                    onSuccess(res.userHeroIds);
                }
                else
                {
                    onSuccess(res.userEquipIds);
                }
            }
        }
        , onError);
    }

    public void GetResult(UserGacha gacha, long masterGroupId, Action<List<long>> onSuccess, Action<StatusCode> onError)
    {
        new GachaBuyRequest()
        {
            // Same flow as the single-argument overload, with the group id added to the request.
            masterId = gacha.MasterId,
            masterGroupId = masterGroupId,
        }
        .Request<GachaBuyResponse>((res) =>
        {
            if (onSuccess != null)
            {
                if (res.userHeroIds.Count > 0)
                {
                    onSuccess(res.userHeroIds);
                }
                else
                {
                    onSuccess(res.userEquipIds);
                }
            }
        }
        , onError);
    }
}
