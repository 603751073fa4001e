using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using UnityEngine;

/// <summary>
/// The player's heroes: lookups in the user and master data, the counts against the hero box and
/// the material box, the full-box and expand popups, lock and new-status requests, skins owned,
/// voices and the leader skill's bonus.
/// </summary>
public class HeroService : Service<HeroService>
{
    #region Lookups

    public List<UserHero> GetAllUserHeroes()
    {
        return DataService<long, UserData>.Instance.GetAll<UserHero>();
    }

    public UserHero GetUserHeroById(long id)
    {
        return DataService<long, UserData>.Instance.Get<UserHero>(id);
    }

    public UserHero GetUserHeroFirstOrDefault()
    {
        return GetAllUserHeroes().FirstOrDefault();
    }

    public MasterHero GetMasterHeroById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterHero>(id);
    }

    /// <summary>
    /// The hero that wears the equipment, or null when none does.
    /// </summary>
    public UserHero GetHeroByUserEquipId(long userEquipId)
    {
        return GetAllUserHeroes().FirstOrDefault(hero => hero.HeroEquips != null &&
            hero.HeroEquips.Any(slot => slot.Type == EquipInHeroType.Equipped && slot.UserEquipId == userEquipId));
    }

    public bool HasHero(long masterHeroId)
    {
        return GetAllUserHeroes().Any(hero => hero.MasterId == masterHeroId);
    }

    /// <summary>
    /// Whether the player owns a hero of this master at the given rarity and level or above.
    /// </summary>
    public bool HasMaster(long masterHeroId, RarityType rarity = RarityType.Zero, int level = 0)
    {
        return GetAllUserHeroes().Any(hero => hero.MasterId == masterHeroId && hero.Rarity >= rarity && hero.Level >= level);
    }

    /// <summary>
    /// A new hero that is not stored: the tutorial's heroes and the ones shown before they are
    /// owned.
    /// </summary>
    public UserHero CreateUserHero(long masterHeroId, int level, RarityType rarity, long userHeroId)
    {
        return new UserHero
        {
            Id = userHeroId,
            MasterId = masterHeroId,
            Level = level,
            Rarity = rarity
        };
    }

    /// <summary>
    /// The rarity itself when the master hero has stats for it, else the nearest rarity it has.
    /// </summary>
    public RarityType VerifyHeroRarityType(MasterHero masterHero, RarityType rarity)
    {
        var rarities = masterHero.HeroStats.Select(stat => stat.Rarity).ToList();
        if (rarities.Count == 0 || rarities.Contains(rarity))
        {
            return rarity;
        }
        if (rarity > rarities.Max())
        {
            return rarities.Max();
        }
        if (rarity < rarities.Min())
        {
            return rarities.Min();
        }
        return rarities.Where(r => r < rarity).Max();
    }

    #endregion

    #region Hero box

    /// <summary>
    /// A material is a hero made to be fed or sold (usage ForExp or ForSell): the sale and level-up
    /// screens list them under the material tab, and they fill the material box.
    /// </summary>
    public static bool IsMaterial(UserHero hero)
    {
        var master = hero.MasterHero;
        return master != null && master.Usages != null &&
               (master.ContainUsage(HeroUsageType.ForExp) || master.ContainUsage(HeroUsageType.ForSell));
    }

    public int TotalUserHero
    {
        get { return GetAllUserHeroes().Count(hero => !IsMaterial(hero)); }
    }

    public int TotalUserHeroMaterial
    {
        get { return GetAllUserHeroes().Count(IsMaterial); }
    }

    /// <summary>
    /// True when the hero box or the material box holds more than its slots, after showing the
    /// full-box popup for it.
    /// </summary>
    public bool CheckFullbox()
    {
        var userInfo = Service<UserInfoService>.Instance.UserInfo;
        if (TotalUserHero > userInfo.TotalHeroSlot)
        {
            ShowFullbox(ExpandSlotType.Hero);
            return true;
        }
        if (TotalUserHeroMaterial > userInfo.TotalHeroMaterialSlot)
        {
            ShowFullbox(ExpandSlotType.HeroMaterial);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The box is full: sell (the hero menu) or expand it.
    /// </summary>
    public void ShowFullbox(ExpandSlotType expandSlotType)
    {
        string title = Localize.Get("FullHeroBoxTitle");
        string message = Localize.Get("FullHeroBoxMessage");
        if (expandSlotType == ExpandSlotType.HeroMaterial)
        {
            title = Localize.Get("FullHeroMaterialBoxTitle");
            message = Localize.Get("FullHeroMaterialBoxMessage");
        }
        uFrameKernel.Instance.Publish(new OpenConfirmPopupCommand()
        {
            Title = title,
            Content = message,
            TextNo = Localize.Get("SELL"),
            TextYes = Localize.Get("EXPAND"),
            CallbackNo = GachaController.GotoHeroMenu,
            CallbackYes = () => ShowExpandHeroBox(null, null, null, expandSlotType)
        });
    }

    /// <summary>
    /// Opens the popup that buys more slots for the hero box or the material box; it calls back
    /// when the box grew, when the player cancelled, or when the player went to the shop.
    /// </summary>
    public void ShowExpandHeroBox(Action callbackYes = null, Action callbackNo = null, Action callbackGotoShop = null,
        ExpandSlotType expandSlotType = ExpandSlotType.Hero)
    {
        uFrameKernel.Instance.Publish(new OpenPopupCommand()
        {
            ContentType = typeof(ExpandHeroBoxViewModel),
            OnCreatedViewModel = vm =>
            {
                var expand = vm as ExpandHeroBoxViewModel;
                if (expand != null)
                {
                    expand.ExpandType = expandSlotType;
                    expand.CallbackYes = callbackYes;
                    expand.CallbackNo = callbackNo;
                    expand.CallbackGotoShop = callbackGotoShop;
                }
            }
        });
    }

    #endregion

    #region Requests

    /// <summary>
    /// Asks the server to lock or unlock the hero; the caller marks it once the answer came.
    /// </summary>
    public void OnLockUserHero(UserHero hero, bool isLock, Action onSuccess)
    {
        var request = new HeroLockUnlockRequest()
        {
            HeroId = hero.Id,
            Lock = isLock
        };
        request.Request(onSuccess, null);
    }

    /// <summary>
    /// The heroes marked new have been seen: the server and the local data drop the mark.
    /// </summary>
    public void UpdateNewStatusAllHero()
    {
        var newHeroes = GetAllUserHeroes().Where(hero => hero.IsNew).ToList();
        if (newHeroes.Count == 0)
        {
            return;
        }
        var request = new HeroNewStatusRequest();
        request.Request(() =>
        {
            foreach (var hero in newHeroes)
            {
                hero.IsNew = false;
            }
        }, null);
    }

    #endregion

    #region Skins, voices, leader skill

    public bool OwnCustomSkin(long masterHeroSkinId)
    {
        return DataService<long, UserData>.Instance.GetAll<UserHeroSkin>().Any(skin => skin.MasterHeroSkinId == masterHeroSkinId);
    }

    /// <summary>
    /// The player's skin of that id; a skin the hero's rarity unlocks is given as a new, unsaved
    /// one (as UserHero.CurrentUserHeroSkinParamUsed does).
    /// </summary>
    public UserHeroSkin GetUserHeroSkin(long masterHeroSkinId, UserHero hero)
    {
        var skin = DataService<long, UserData>.Instance.GetAll<UserHeroSkin>().FirstOrDefault(x => x.MasterHeroSkinId == masterHeroSkinId);
        if (skin == null && hero != null && hero.UnlockRaritySkins.ContainsKey(masterHeroSkinId))
        {
            return new UserHeroSkin() { MasterHeroId = hero.MasterHero.Id, MasterHeroSkinId = masterHeroSkinId };
        }
        return skin;
    }

    /// <summary>
    /// The hero's voice for one of the home page's animations, 0 for one without a voice.
    /// </summary>
    public long GetVoiceIdByAnimationName(UserHero hero, string animationName)
    {
        if (hero == null || hero.HeroVoice == null || string.IsNullOrEmpty(animationName))
        {
            return 0;
        }
        var voice = hero.HeroVoice;
        switch (animationName.ToLower())
        {
            case "atk1":
                return voice.VoiceAtk1;
            case "damaged":
                return voice.VoiceDamaged;
            case "cheer":
                return voice.VoiceCheer;
            case "death":
                return voice.VoiceDeath;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The leader's bonus to heroes of its type: the setting for its rarity plus the one for the
    /// highest level it reached; the popups put it into their localized sentence.
    /// </summary>
    public string GetLeaderSkillDescription(UserHero hero)
    {
        var setting = Service<MasterSettingService>.Instance.SettingBattle;
        if (hero == null || setting == null)
        {
            return string.Empty;
        }
        var type = hero.Master != null ? hero.Master.Type : HeroType.None;
        int bonus = 0;
        if (setting.LeaderSkillByRarity != null)
        {
            var byRarity = setting.LeaderSkillByRarity.FirstOrDefault(x => x.Rarity == hero.Rarity);
            bonus += LeaderBonus(byRarity, type);
        }
        if (setting.LeaderSkillByLevel != null)
        {
            var byLevel = setting.LeaderSkillByLevel.Where(x => x.Level <= hero.Level).OrderByDescending(x => x.Level).FirstOrDefault();
            bonus += LeaderBonus(byLevel, type);
        }
        return bonus.ToString();
    }

    private static int LeaderBonus(LeaderSkillData data, HeroType type)
    {
        if (data == null)
        {
            return 0;
        }
        switch (type)
        {
            case HeroType.Attack:
                return data.Physic;
            case HeroType.Magic:
                return data.Magic;
            case HeroType.Defence:
                return data.Defence;
            case HeroType.Support:
                return data.Support;
            case HeroType.Balanced:
                return data.Balance;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Analytics of the five- and six-star heroes got: how many came and how many the player has.
    /// </summary>
    public void GALogHero(int add, RarityType rarity, string label)
    {
        int total = GetAllUserHeroes().Count(hero => hero.Rarity == rarity);
        if (rarity == RarityType.Five)
        {
            GoogleAnalyticHelper.Instance.LogHero5(label, add, total);
        }
        else if (rarity == RarityType.Six)
        {
            GoogleAnalyticHelper.Instance.LogHero6(label, add, total);
        }
    }

    #endregion
}
