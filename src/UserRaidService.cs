/*
 * Keeps a local list of raid stages in step with the server and wraps the raid reward, exchange
 * and kill requests. GetAllServerRaidStages reconciles the cached list against each RaidUpdate
 * response, and GetAllLocalRaidStages then exposes that list without a request. Other lookups read
 * master or user records from DataService. KillMyUnconfirmRaid chains a silent refresh with a kill
 * request for the player's own stage still in CONFIRM.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class UserRaidService : Service<UserRaidService>
{
    /// <summary>
    /// Shared cache mutated only by GetAllServerRaidStages. GetAllLocalRaidStages returns this same
    /// list instance, so callers see later reconciliations.
    /// </summary>
    private List<RaidStage> listUserRaidStage = new List<RaidStage>();
    /// <summary>
    /// Turns are 3 plus the stage's MoreTurn. For example, MoreTurn 2 gives 5, and a stage with no
    /// user record gives 3.
    /// </summary>
    public int GetTotalTurn(long userRaidStageId)
    {
        var list = DataService<long, UserData>.Instance.GetAll<UserRaidStageData>();
        var userRaidStage = list.FirstOrDefault(x=>x.StageId == userRaidStageId);
        if (userRaidStage == null)
            return 3;

        return userRaidStage.MoreTurn + 3;
    }

    public List<RaidStage> GetAllLocalRaidStages()
    {
        return listUserRaidStage;
    }

    public void GetAllServerRaidStages(Action<List<RaidStage>> onSuccess, Action<com.lanbeto.aya2.flatbuffers.common.StatusCode> onError, bool isShowWaiting = true)
    {
        // A locked raid feature short-circuits with an empty list, sending no request and leaving
        // the cache untouched.
        if (!Service<UnlockFeatureService>.Instance.CheckFeatureUnlockByType(UnlockFeatureType.Raid))
        {
            onSuccess(new List<RaidStage>());
            return;
        }
        var request = new RaidUpdateRequest();
        request.SetDisableLoading(!isShowWaiting);
        request.Request<RaidUpdateResponse>(res =>
        {
            var listRemove = new List<RaidStage>();
            // Existing entries are updated in place through ParseDict, so references held
            // elsewhere stay current. Entries absent from the response are collected for removal.
            foreach (var local in listUserRaidStage)
            {
                var server = res.userRaidStages.FirstOrDefault(x => x.Id == local.Id);
                if(server != null)
                {
                    local.ParseDict(server.GetDict());
                }
                else
                {
                    listRemove.Add(local);
                }
            }

            // Removal happens in a second pass because removing from listUserRaidStage inside the
            // foreach over it would throw.
            foreach (var raid in listRemove)
            {
                listUserRaidStage.Remove(raid);
            }

            // Stages new to the cache are added as the response's own objects.
            foreach (var server in res.userRaidStages)
            {
                var local = listUserRaidStage.FirstOrDefault(x => x.Id == server.Id);

                if (local == null)
                {
                    listUserRaidStage.Add(server);
                }
            }

            // The callback receives the response list, not the cache.
            onSuccess(res.userRaidStages);
        }, onError);
    }

    public MasterRaidStage GetMasterStage()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterRaidStage>();
    }

    public void CollectRaidReward(RaidStage userRaidStage, Action<bool, RaidRewardType> onSuccess)
    {
        // A null stage returns without invoking onSuccess.
        if (userRaidStage == null)
            return;

        var request = new RaidRewardRequest();
        request.raidStageId = userRaidStage.Id;

        // Errors report false with RaidRewardType.None, and the status code is dropped.
        request.Request<RaidRewardResponse>(res =>
            {
                onSuccess(true, res.rewardType);

                this.JLog("Request raid reward received: Done!");
            }, code =>
            {
                onSuccess(false, RaidRewardType.None);
            });
    }

    public MasterItemExchange GetMasterItemExchangeById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterItemExchange>(id);
    }

    public void RunExchange(RaidExchangePackViewModel arg, Action<List<RecieveReward>> onSuccess, Action<com.lanbeto.aya2.flatbuffers.common.StatusCode> onError)
    {
        var request = new RaidExchangeRequest();
        request.itemExchangeId = arg.Pack.ItemExchangeId;
        request.itemPackageId = arg.Pack.ItemPackageId;
        // Only the id field matching the reward type is set; any other reward type sets none of
        // the three.
        if (arg.Pack.Reward.Type == RewardType.Equip)
        {
            request.equipId = arg.Pack.Reward.ItemId;
        }
        else if (arg.Pack.Reward.Type == RewardType.Hero)
        {
            request.heroId = arg.Pack.Reward.ItemId;
        }
        else if (arg.Pack.Reward.Type == RewardType.Misc)
        {
            request.miscId = arg.Pack.Reward.ItemId;
        }

        // Quantities are snapshotted before the request. The difference after the response is
        // combined with the server's listed rewards.
        var last = QuantityData.Current();

        request.Request<RaidExchangeResponse>(res =>
            {
                var now = QuantityData.Current();
                var gots = QuantityData.Compare(last, now);

                if (onSuccess != null)
                {
                    var recieveReward = new List<RecieveReward>();
                    recieveReward.AddRange(gots.ToRewards());
                    recieveReward.AddRange(res.RecieveRewards);
                    onSuccess(recieveReward);
                }
            }, code =>
            {
                if (onError != null)
                {
                    onError(code);
                }
            }
        );
    }

    public MasterSettingRaid GetMasterSettingRaid()
    {
        return DataService<long, MasterData>.Instance.GetOne<MasterSettingRaid>();
    }

    public void KillMyUnconfirmRaid()
    {
        // The refresh runs without the loading indicator and its errors are ignored. Only the
        // first stage found by this user in CONFIRM status is killed.
        var myId     = Service<UserInfoService>.Instance.UserInfo.Id;
        Service<UserRaidService>.Instance.GetAllServerRaidStages(list =>
        {
            var raid = list.FirstOrDefault(x => x.FindOutUserId == myId && x.Status == RaidStageStatus.CONFIRM);
            if (raid != null)
            {
                var request = new RaidKillRequest();
                request.stageId = raid.Id;
                request.Request(delegate() { });
            }
        }, code =>
        {
        }, false);
    }
}
