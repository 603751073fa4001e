/*
 * Checks and prices hero strengthening on the hero's UserHeroClone: feeding heroes for experience,
 * rank-up, overlimit and equip slot expansion. It also sends fusion and the chosen results to the
 * server. Each check method returns a BusinessResult subclass with result 0 on success. On failure
 * it returns result 1 with an errorCode (101 gold, 102 material, 103 rainbow, 201 invalid hero,
 * 299 missing config) and a localized message. The matching save method reads that object to build
 * its request. Level-up sums OnHeroGetExp over every material before OnHeroLevelUp applies the
 * total, and running tutorials skip some of the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Outcome of a feed level-up: the hero before and after, the materials used, the summed
/// experience, any experience left past the level cap, and the gold cost.
/// </summary>
public class LevelUpBLResult : BusinessResult
{
	public UserHero NewUserHero { get; set; }

    public UserHero OldUserHero { get; set; }

    public List<UserHero> HeroMaterial { get; set; }

    public long TotalExpCollect { get; set; }

    /// <summary>
    /// Set only by OnHeroLevelUp, when the hero reaches MaxLevel with experience left over;
    /// OnProcessLevelUpLogic doesn't copy it into its result.
    /// </summary>
    public long OverExp { get; set; }

    public int GoldCost { get; set; }

    public bool IsBigSuccess { get; set; }
}

public class FusionConfigs
{
    public int TopazRequired;

    public int SuccessRate;

    public List<CommonItem> Packages;

    public FusionConfigs()
    {
    }

    public FusionConfigs(int topaz, int successRate, List<CommonItem> packageItems)
    {
        TopazRequired = topaz;
        SuccessRate = successRate;
        // Copies packageItems into a new list; a null argument makes AddRange throw
        // ArgumentNullException.
        Packages = new List<CommonItem>();
        Packages.AddRange(packageItems);
    }

    /// <summary>
    /// The clone gets its own Packages list holding the same entries, so adding or removing entries
    /// on one list doesn't affect the other.
    /// </summary>
    public FusionConfigs Clone()
    {
        var clone = new FusionConfigs();
        clone.TopazRequired = TopazRequired;
        clone.SuccessRate = SuccessRate;
        clone.Packages = new List<CommonItem>();
        clone.Packages.AddRange(Packages);
        return clone;
    }
}

public class UserStrengthenService : Service<UserStrengthenService>
{
	#region field

	/// <summary>
	/// Cache behind FusionConfigs; it stays null until master data holds a MasterHeroStrengthen
	/// entry.
	/// </summary>
	private FusionConfigs _fusionConfigs;

    #endregion

    #region property

    public FusionConfigs FusionConfigs
    {
        get
        {
            // Built on the first read from the MasterHeroStrengthen master entry; if there is
            // none, the getter returns null and tries again on the next read.
            if (_fusionConfigs == null)
            {
                var master = DataService<long, MasterData>.Instance.GetOne<MasterHeroStrengthen>();
                if (master != null)
                {
                    var origin = master.FusionConfig;
                    _fusionConfigs = new FusionConfigs(origin.Topaz, origin.SuccessRate, master.FusionPackages);
                }
            }
            return _fusionConfigs;
        }
    }

    #endregion

    #region Fusion

    /// <summary>
    /// Input for OnHeroFusionLogic, which reads only MaterialHeroes.
    /// </summary>
    public class FusionBLResult : BusinessResult
    {
        public List<UserHero> MaterialHeroes { get; set; }

        public List<CommonItem> Pakages { get; set; }

        public UserHero HeroResult { get; set; }

        public int TopazCost { get; set; }

        public int SuccessRate { get; set; }
    }

    /// <summary>
    /// Xu ly gui len server de thuc hien Fusion hero
    /// </summary>
    /// <param name="config"></param>
    /// <param name="callback"></param>
    public void OnHeroFusionLogic(FusionBLResult config, Action<HeroFusionResponse> callback)
    {
        // Needs at least two material heroes and sends only the first two; with fewer, no request
        // is made and callback never runs.
        if (config.MaterialHeroes != null && config.MaterialHeroes.Count > 1)
        {
            var request = new HeroFusionRequest
            {
                HeroId1 = config.MaterialHeroes[0].Id,
                HeroId2 = config.MaterialHeroes[1].Id
            };
            request.Request(callback);
        }
    }

    #endregion

	#region Levelup

	/// <summary>
    /// Xu ly truong hop LevelUP khi return true or false (generic)
    /// </summary>
    /// <param name="baseHero">Hero chinh nhan EXP</param>
    /// <param name="materialHero">Cac hero EXP</param>
    /// <param name="isBigSuccess">Co nhan them bonus EXP hay ko</param>
    /// <param name="checkDB"></param>
    /// <returns>LevelUpBLResult</returns>
    public LevelUpBLResult OnProcessLevelUpLogic(UserHero baseHero, List<UserHero> materialHero, bool isBigSuccess = false, bool checkDB = true)
    {
        // OldUserHero, NewUserHero, GoldCost, TotalExpCollect and HeroMaterial are filled in even
        // when gold is short, so the error result still carries the numbers.
        var result = new LevelUpBLResult();
        var dataHero = baseHero.UserHeroClone;
        // With checkDB set, the stored hero with the same Id replaces the passed one, and the same
        // flag makes each material get looked up as well.
        if (checkDB)
        {
            dataHero = Service<HeroService>.Instance.GetUserHeroById(baseHero.Id).UserHeroClone;
        }
		
		long totalExp = 0;
        int totalGoldCost = 0;
        // dataHero is only read inside the loop and levelled afterwards, so with LevelUpCost 100
        // and three materials GoldCost comes to 300.
        foreach (var item in materialHero)
        {
            var resultGetExp = OnHeroGetExp(dataHero, item, isBigSuccess, checkDB);
            // The first invalid material stops the whole level-up, and its own result is returned
            // with no hero fields set.
            if (resultGetExp.result == 1)
            {
                return resultGetExp;
            }
            totalExp += resultGetExp.TotalExpCollect;
            totalGoldCost += resultGetExp.GoldCost;
        }
        // Applies the summed experience to dataHero in place, and that same object becomes
        // NewUserHero.
        var resultLevelUp = OnHeroLevelUp(dataHero, totalExp);
        result.OldUserHero = baseHero.UserHeroClone;
        result.NewUserHero = resultLevelUp.NewUserHero;
        result.GoldCost = totalGoldCost;
        result.TotalExpCollect = totalExp;
        result.HeroMaterial = new List<UserHero>();
        result.HeroMaterial.AddRange(materialHero);
        
        // During the strengthen tutorial the gold check is skipped, so the result succeeds
        // whatever the balance.
        var stepStrengthen = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Strengthen);

        if (!stepStrengthen)
        {
            var money = Service<UserMoneyService>.Instance.GetUserMoney();
            if (money.Gold < result.GoldCost)
            {
                result.result = 1;
                result.errorCode = 101;
                result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_GOLD");
                return result;
            }
        }

        result.result = 0;
        return result;
    }

    /// <summary>
    /// Tinh toán EXP va GoldCost doi voi hero co the an hero doi phuong. De luu lai va show len view
    /// </summary>
    /// <param name="uHero">hero muon nhan EXP</param>
    /// <param name="mHero">hero bi an</param>
    /// <param name="isBisSuccess">co an bonus exp hay ko</param>
    /// <returns></returns>
    public LevelUpBLResult OnHeroGetExp(UserHero uHero, UserHero mHero, bool isBisSuccess = false, bool checkDB = true)
    {
        var result = new LevelUpBLResult();
        //Lay trong DB ra cho chuan
        var mUHero = mHero;
        if (checkDB)
        {
            mUHero = Service<HeroService>.Instance.GetUserHeroById(mHero.Id);
        }

        // Reached when the lookup finds no hero, or when checkDB is false and mHero is null.
        if (mUHero == null)
        {
            result.TotalExpCollect = 0;
            result.GoldCost = 0;
            result.result = 1;
            result.errorCode = 201;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_HERO_IS_INVALID");
            return result;
        }

        // A hero can't feed on itself; this case also reports code 201.
        if (mUHero.Id == uHero.Id)
        {
            result.result = 1;
            result.errorCode = 201;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_HERO_IS_INVALID");
            return result;
        }
        // The factor is 1.5 when the material and the target share a master type or the material
        // is Rainbow, and 1 otherwise.
        float expFactor = (float)1.0f;
        if (mUHero.Master.Type == uHero.Master.Type || (int)mUHero.Master.Type == (int)HeroType.Rainbow)
        {
            expFactor = 1.5f;
        }

        // A BigSuccessFactor below 1 is raised to 1, so a big success never lowers experience; the
        // factor applies only when isBisSuccess is set.
        float bigBonus = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.BigSuccessFactor < 1 ? 1 : Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.BigSuccessFactor;
        float bigSuccessExpFactor = 1.0f;
        if (isBisSuccess)
        {
            bigSuccessExpFactor = bigBonus;
        }       
        long baseEXP = 0L;
        // Materials at or below the normal level cap give MaterialEXPNormal, and higher ones give
        // MaterialEXPOverlimit.
        if (mUHero.Level <= GameDefine.MAX_LEVEL_NORMAL)
            baseEXP = mUHero.MaterialEXPNormal;
        else
            baseEXP = mUHero.MaterialEXPOverlimit;

        // Example: a base of 1000, the same type (1.5) and a big success factor of 2 give 3000
        // before Utilities.Round.
        result.TotalExpCollect = Utilities.Round(baseEXP * expFactor * bigSuccessExpFactor);
        // Gold comes from the receiving hero's LevelUpCost, not the material's, and is multiplied
        // by SpecialFactor for special heroes.
        result.GoldCost = uHero.LevelUpCost;
        if (uHero.MasterHero.IsSpecial)
        {
            result.GoldCost *= Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor;
        }
        result.result = 0;
        return result;
    }

    /// <summary>
    /// Tinh toan level up hero khi biet duoc tong Exp
    /// </summary>
    /// <param name="userHero"></param>
    /// <param name="totalExp"></param>
    /// <returns></returns>
    public LevelUpBLResult OnHeroLevelUp(UserHero userHero, long totalExp, bool isMinus = true)
    {
        // Changes userHero itself and returns it as NewUserHero; isMinus true adds totalExp and
        // false takes it away.
        var result = new LevelUpBLResult();

        if (isMinus) //TH cong
        {
            while (totalExp > 0)
            {
                // At MaxLevel the remainder goes into OverExp and is not added to Exp.
                if (userHero.Level == userHero.MaxLevel) //TH da max
                {
                    result.OverExp = totalExp;
                    break;
                }
                // If RemainExpForNextLevel reads 80 at level 5 and 100 at level 6, a totalExp of
                // 150 moves the hero to level 6 with 70 left; since 70 < 100, Exp ends at 70.
                if (totalExp < userHero.RemainExpForNextLevel) //TH chua du de len level 
                {
                    userHero.Exp += totalExp;
                    break;
                }
                // An exact match levels the hero up with Exp 0 and ends the loop, because totalExp
                // reaches 0.
                totalExp -= userHero.RemainExpForNextLevel;
                userHero.Exp = 0;
                userHero.Level++;
            }
        }
        else //TH Tru
        {
            while (totalExp > 0) //Neu' chua tru het 
            {
                if (totalExp <= userHero.Exp) //neu' du' khoi can tru' vo' level nay 
                {
                    userHero.Exp -= totalExp;
                    break;
                }
                // At level 1 the remaining amount is dropped and Exp is left as it is, so the hero
                // never goes below level 1.
                if (userHero.Level == 1) //bo' khi da` la level 1
                {
                    break;
                }
                totalExp -= userHero.Exp; //tru' level hien hanh
                // The level drops before Exp is reset, so CurrentExpLevel is read after the
                // change. Example: level 3 with Exp 30 minus 50 gives level 2 with 20 left, and if
                // CurrentExpLevel there is 100, Exp ends at 80.
                userHero.Level--; //hero level giam xuong
                userHero.Exp = userHero.CurrentExpLevel; //hero exp tinh = cai remainExp moi~
            }
        }
        result.NewUserHero = userHero;
        result.result = 0;
        return result;
    }

    /// <summary>
    /// Xu ly luu ket qua level up lai cho server
    /// </summary>
    /// <param name="result"></param>
    /// <param name="onSuccess"></param>
    /// <param name="onError"></param>
    public void OnSaveLevelUpResult(LevelUpBLResult result, Action<HeroLevelUpResponse> onSuccess, Action onError)
    {
        // Only the base hero id and the material ids are sent; the computed experience and gold
        // are not part of the request.
        var request = new HeroLevelUpRequest();
        request.BaseHeroId = result.OldUserHero.Id;
        request.MaterialHeroIds = result.HeroMaterial.Select(x => x.Id).ToList();

        // The request's error code is discarded, and onError is called without arguments.
        request.Request(onSuccess, code =>
        {
            onError();
        });
    }
    #endregion

    #region rankUp

    /// <summary>
    /// Outcome of rank-up: the hero before and after, the holy water materials, the gold cost, and
    /// the names of newly unlocked skins, which OnSaveRankUpResult fills in.
    /// </summary>
    public class RankUpBLResult : BusinessResult
    {
        public UserHero NewUserHero { get; set; }

        public UserHero OldUserHero { get; set; }

        public List<MaterialViewModel> HolyWaterList { get; set; }

        public List<string> SkinHeroes { get; set; }

        public int GoldCost { get; set; }
    }

    /// <summary>
    /// Xu ly logic rankUp
    /// </summary>
    /// <param name="userHero"></param>
    /// <param name="holyWaterList"></param>
    /// <param name="price"></param>
    /// <returns></returns>
    public RankUpBLResult OnProcessRankUpLogic(UserHero userHero, List<MaterialViewModel> holyWaterList, int price)
    {
        var result = new RankUpBLResult();

        // Prefers the stored hero; if none is found by Id, the passed hero's clone is used.
        var orginalUserHero = Service<HeroService>.Instance.GetUserHeroById(userHero.Id);
        var newHero = orginalUserHero != null ? orginalUserHero.UserHeroClone : userHero.UserHeroClone;

        // No rank up without the user hero, or below the top of the normal levels.
        if (newHero == null || userHero.Level != GameDefine.MAX_LEVEL_NORMAL)
        {
            result.result = 1;
            result.errorCode = 201;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_HERO_IS_INVALID");
            return result;
        }

        // During the rank-up tutorial both the holy water check and the gold check are skipped.
        var stepRankUp = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp);
        if (!stepRankUp)
        {
            //Check so luong thanh RankUp
            foreach (var item in holyWaterList)
            {
                if (!item.IsValidate)
                {
                    result.result = 1;
                    result.errorCode = 102;
                    result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_MATERIAL");
                    return result;
                }
            }
        }
        // Stores a copy of the list, so later changes to the caller's list don't show here.
        result.HolyWaterList = holyWaterList.ToList();
        // Rarity advances one step from the passed hero's rarity, and the level resets to
        // MIN_LEVEL.
        newHero.Rarity = (userHero.Rarity).Next();
        newHero.Level = GameDefine.MIN_LEVEL;
        result.GoldCost = price;
        // Gold is read even during the tutorial but compared only when the tutorial isn't running.
        var curGoldAmount = Service<UserMoneyService>.Instance.GetUserMoney().Gold;
        if (!stepRankUp && curGoldAmount < result.GoldCost)
        {
            result.result = 1;
            result.errorCode = 101;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_GOLD");
            return result;
        }
        result.OldUserHero = userHero;
        result.NewUserHero = newHero;

        result.result = 0;
        return result;
    }

    /// <summary>
    /// Luu ket qua RankUp len server
    /// </summary>
    /// <param name="result"></param>
    /// <param name="onSuccess"></param>
    public void OnSaveRankUpResult(RankUpBLResult result, Action onSuccess)
    {
		var stepRankUp = Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.RankUp);
        if (!stepRankUp)
        {
            var newRarity = result.NewUserHero.Rarity;
            if (result.OldUserHero.Rarity != newRarity)
            {
                Service<HeroService>.Instance.GALogHero(1, newRarity, "Hero Rank Up");
            }
        }

        // Collects the names of skins in the new hero's SkinsByRarity that aren't among the old
        // hero's UnlockRaritySkins values; List.Contains uses the entries' own equality, and this
        // step runs during the tutorial too.
        result.SkinHeroes = new List<string>();
        var listOldskins = result.OldUserHero.UnlockRaritySkins.Select(x => x.Value).ToList();
        var listNewskins = result.NewUserHero.SkinsByRarity;
        for (int i = 0; i < listNewskins.Count; i++)
        {
            if (!listOldskins.Contains(listNewskins[i]))
            {
                result.SkinHeroes.Add(listNewskins[i].SkinName);
            }
        }

        // During the tutorial no request is sent and onSuccess isn't called from here.
        if (!stepRankUp)
        {
			var request = new HeroRankUpRequest();
			request.HeroId = result.OldUserHero.Id;
			request.Request(onSuccess);
        }
    }

    #endregion

    #region overlimit

    /// <summary>
    /// Outcome of overlimit: the base hero with its raised MaxLevel, the material hero, the holy
    /// water and the gold cost.
    /// </summary>
    public class OverlimitBLResult : BusinessResult
    {
        public UserHero BaseHero
        {
            get;
            set;
        }
        public UserHero MaterialHero
        {
            get;
            set;
        }
        public List<MaterialViewModel> HolyWaterList
        {
            get;
            set;
        }
        public int GoldCost
        {
            get;
            set;
        }
    }

    public OverlimitBLResult OnProgressOverLimitLogic(UserHero baseHero, UserHero materialHero, List<MaterialViewModel> holyWaterList, int price)
    {
        var result = new OverlimitBLResult();
		// Read once at the start; unlike rank-up, this tutorial skips only the gold check and not
		// the holy water check.
		bool isTutorialOverlimit = Service<TutorialService>.Instance.IsTutorialOverlimit();
        // Starts from the passed hero's clone and switches to the stored hero's clone when one is
        // found by Id.
        var newHero = baseHero.UserHeroClone;
        var orginalUserHero = Service<HeroService>.Instance.GetUserHeroById(baseHero.Id);
		
        if (orginalUserHero != null)
        {
            newHero = orginalUserHero.UserHeroClone;
        }

        //Neu 1 trong 2 khong ton tai
        if (newHero == null || materialHero == null || materialHero.Id == newHero.Id)
        {
            result.result = 1;
            result.errorCode = 201;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_HERO_IS_INVALID");
            return result;
        }

        //Check Rarity
        if (!newHero.IsMaxLevelNormal || !newHero.IsMaxRarity || newHero.MaxLevel == GameDefine.MAX_LEVEL_OVERLIMIT)
        {
            result.result = 1;
            result.errorCode = 201;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_HERO_IS_INVALID");
            return result;
        }

        //Check so luong thanh
        foreach (var item in holyWaterList)
        {
            if (!item.IsValidate)
            {
                result.result = 1;
                result.errorCode = 102;
                result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_MATERIAL");
                return result;
            }
        }

        // Keeps the caller's list itself, where rank-up stores a copy.
        result.HolyWaterList = holyWaterList;
        result.GoldCost = price;
        //check money
        if (!isTutorialOverlimit)
        {
            var mCurGoldAmount = Service<UserMoneyService>.Instance.GetUserMoney();
            if (mCurGoldAmount.Gold < result.GoldCost)
            {
                result.result = 1;
                result.errorCode = 101;
                result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_GOLD");
                return result;
            }
        }

        // Each overlimit raises the level cap by 2; the earlier check rejects a hero whose
        // MaxLevel already equals MAX_LEVEL_OVERLIMIT.
        newHero.MaxLevel = newHero.MaxLevel + 2;
        result.BaseHero = newHero;
        result.MaterialHero = materialHero;
        result.result = 0;
        return result;
    }

    public void SaveOverLimitResult(OverlimitBLResult result, Action callback)
    {
        // During the overlimit tutorial no request is sent: the tutorial is marked finished, and
        // callback runs before the OverlimitSuccess trigger is set.
        if (Service<TutorialService>.Instance.IsTutorialOverlimit())
        {
            Service<TutorialService>.Instance.SetFinish(TutorialDefine.Overlimit, () =>
            {
                callback.Invoke();
                TutorialTriggers.Set(TutorialTrigger.OverlimitSuccess);
            });
            return;
        }        

        // Outside the tutorial the server receives only the two hero ids, and callback runs from
        // the request's completion action if it isn't null.
        var request = new HeroOverLimitRequest();
        request.BaseHeroId = result.BaseHero.Id;
        request.MaterialHeroId = result.MaterialHero.Id;

        request.Request(() =>
        {
            var uHero = DataService<long, UserData>.Instance.Get<UserHero>(result.BaseHero.Id);

            if (callback != null)
            {
                callback();
            }
        });
    }

    #endregion
    
    #region expand equip

    /// <summary>
    /// Outcome of equip slot expansion: the base hero with the slot unlocked, the material hero,
    /// and the gold and rainbow costs.
    /// </summary>
    public class ExpandEquipResult : BusinessResult
    {
        public UserHero BaseHero
        {
            get;
            set;
        }
        public UserHero MaterialHero
        {
            get;
            set;
        }
        public int GoldCost
        {
            get;
            set;
        }
        public int RainbowCost
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Tien hanh tinh toan va check dieu kien len c1
    /// </summary>
    /// <param name="baseHero"></param>
    /// <param name="materialHero"></param>
    /// <param name="equipType"></param>
    /// <returns></returns>
    public ExpandEquipResult OnProgressExpandEquipLogic(UserHero baseHero, UserHero materialHero, EquipSlotType equipType)
    {
        var result = new ExpandEquipResult();
		// Uses only the stored hero; unlike rank-up and overlimit, it has no fallback to the
		// passed hero.
		var newHero = Service<HeroService>.Instance.GetUserHeroById(baseHero.Id).UserHeroClone;
		
        //Neu 1 trong 2 khong ton tai
        if (newHero == null || materialHero == null || materialHero.Id == newHero.Id)
        {
            result.result = 1;
            result.errorCode = 201;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_HERO_IS_INVALID");
            return result;
        }

        if (!newHero.CanExpandEquip)
        {
            result.result = 1;
            result.errorCode = 201;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_HERO_IS_INVALID");
            return result;
        }

        // The cost tier uses the material's rarity when both heroes share a MasterId and the base
        // hero's rarity otherwise, so a material from another master doesn't change the price.
        var rarity = materialHero.Rarity;
        if (!baseHero.MasterId.Equals(materialHero.MasterId))
        {
            rarity = baseHero.Rarity;
        }

        var listExpandCfg = Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.ExpandConfigs;
        // Takes the first config whose rarity matches; if none matches, the result is code 299.
        var expandCfg = listExpandCfg.FirstOrDefault(x => x.Rarity == rarity);
        
        if (baseHero.MasterHero.IsSpecial)
        {
            expandCfg = expandCfg.MultiFactor(Service<MasterHeroStrengthenService>.Instance.MasterHeroStrengthen.SpecialFactor);
        }

        if (expandCfg != null)
        {
            result.GoldCost = expandCfg.Gold;
            result.RainbowCost = expandCfg.Rainbow;
        }
        else
        {
            result.result = 1;
            result.errorCode = 299;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_CONFIG");
            return result;
        }

        // No tutorial exemption here: gold and then the rainbow stock are always checked.
        var mCurGoldAmount = Service<UserMoneyService>.Instance.GetUserMoney();
        if (mCurGoldAmount.Gold < result.GoldCost)
        {
            result.result = 1;
            result.errorCode = 101;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_GOLD");
            return result;
        }
        var material = Service<MaterialService>.Instance.Rainbow;
        // A missing rainbow material counts as no stock and fails with code 103.
        if (material == null || material.Quantity < result.RainbowCost)
        {
            result.result = 1;
            result.errorCode = 103;
            result.errorMessage = Localize.Get("ERROR_MESSAGE_NOT_ENOUGH_RAINBOW");
            return result;
        }

        // The slot is unlocked only on newHero, after every check has passed.
        newHero.UnLockSlot(equipType);

        result.BaseHero = newHero;
        result.MaterialHero = materialHero;
        result.result = 0;
        return result;
    }
    #endregion

}
