/*
 * Holds a user's hero (level, rarity, skin and equipment slots) and exposes combat stats and
 * skills read from master data. Master returns the cached master record, and HeroBaseAttr picks
 * that record's stat block for the current Rarity, or an empty MasterHeroStat when Master is null.
 * The skill list and battle equipment list are built lazily and kept in fields that ResetCache
 * clears. Each stat getter first calls CheckResetValue, which reruns the overridable ResetValue
 * whenever Level or Rarity has changed since the last read, so subclasses fill the protected stat
 * fields there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[FirstLetterLowercase]
public class HeroBase : UserModel
{
    public const int SPINE_BLOCK = 3;

    protected MasterHeroBase _masterBase = null;
    /// <summary>
    /// Starts at -1 so the first stat read runs ResetValue for any non-negative Level.
    /// </summary>
    protected int _currentLevel = -1;
    private List<MasterSkillActive> _masterSkillActives;
    protected List<UserEquip> _equipsForBattle;
    protected RarityType _currentRarity;
    protected int _defence = 0;
    protected int _magicAttack = 0;
    protected int _physicAttack = 0;
    protected int _heathPoint = 0;
    protected int _speed = 0;
    protected float _counterPercent = 0;
    protected float _critPercent = 0;
    protected float _lethalPercent = 0;
    protected float _blockPercent = 0;

    public long MasterId { get; set; }
    public int Level { get; set; }
    public RarityType Rarity { get; set; }
    public long CurrentSkinId { get; set; }
    public List<EquipStat> SkinStats { get; set; }

    public virtual long HeroIcon { get { return 0; } }

    public virtual long CurrentSpine { get; set; }
    public virtual string CurrentSkinName { get { return string.Empty; } }
    public virtual MasterHeroSkin HeroSkinByRarity { get; set; }
    public virtual int CurrentSpineIndex { get; set; }

    /// <summary>
    /// Index 1 maps to AdditionalSpines[0]. Zero, negatives and out-of-range indexes fall back to
    /// HeroSpine; with two additional spines, index 2 returns AdditionalSpines[1] and index 3
    /// returns HeroSpine.
    /// </summary>
    public long GetSpineByIndex(int index)
    {
        var attrs = HeroBaseAttr.MasterAnimator;
        if (index <= 0 || index - 1 > attrs.AdditionalSpines.Count - 1)
            return attrs.HeroSpine;
        return attrs.AdditionalSpines[index - 1];
    }

    public virtual int GetSkinNumber(string skinName)
    {
        if (string.IsNullOrEmpty(skinName))
        {
            return 0;
        }
        var result = 0;
        try
        {
            // Drops the first two characters and parses the rest, so "ab12" gives 12. A
            // one-character name makes Substring throw, and a two-character or non-numeric tail
            // makes int.Parse throw; the catch rethrows to the caller.
            result = int.Parse(skinName.Substring(2, skinName.Length - 2));
        }
        catch (Exception)
        {
            throw;
        }
        return result;
    }

    public List<HeroSkin> HeroSkins { get; set; }
    public List<UserHeroEquip> HeroEquips { get; set; }

    /// <summary>
    /// Clears the master reference and both lazy lists so the next read of MasterSkillActives or
    /// EquipsForBattle rebuilds them from current data.
    /// </summary>
    public override void ResetCache()
    {
        base.ResetCache();
        _masterBase = null;
        _masterSkillActives = null;
        _equipsForBattle = null;
    }

    public virtual MasterHeroBase Master
    {
        get
        {
            return _masterBase;
        }
    }

    public MasterHeroVoice HeroVoice
    {
        get
        {
            if (Master == null)
                return null;
            return Master.HeroVoice;
        }
    }

    public MasterHeroStatBase HeroBaseAttr
    {
        get
        {
            if (Master == null)
            {
                // A new empty stat object is returned on each call, so callers never receive null
                // here.
                return new MasterHeroStat();
            }
            return Master.GetAttrs(Rarity);
        }
    }

    public List<MasterSkillActive> MasterSkillActives
    {
        get
        {
            if (_masterSkillActives == null)
            {
                // Leaves out Atk1 skills and orders the rest by their numeric SkillType value; the
                // result is kept until ResetCache.
                _masterSkillActives = HeroBaseAttr.ListSkillActive.Where(x => x.SkillType != SkillType.Atk1).ToList();
                _masterSkillActives.Sort((x, y) => ((int)x.SkillType).CompareTo((int)y.SkillType));
            }
            return _masterSkillActives;
        }
    }

    public List<UserEquip> EquipsForBattle
    {
        get
        {
            if (_equipsForBattle != null)
                return _equipsForBattle;
            // Built once from HeroEquips entries marked Equipped, skipping ids the data service
            // cannot resolve; later reads return this same list until ResetCache or
            // SetEquipsForBattle replaces it.
            _equipsForBattle = new List<UserEquip>();
            var service = DataService<long, UserData>.Instance;
            foreach (var heroEquipInfo in HeroEquips)
            {
                if (heroEquipInfo.Type != EquipInHeroType.Equipped)
                    continue;
                var userEquip = service.Get<UserEquip>(heroEquipInfo.UserEquipId);
                if (userEquip != null)
                    _equipsForBattle.Add(userEquip);
            }
            return _equipsForBattle;
        }
    }

    /// <summary>
    /// Replaces the cached list directly without any lookup; passing null makes the next
    /// EquipsForBattle read rebuild it.
    /// </summary>
    public void SetEquipsForBattle(List<UserEquip> equipsForBattle)
    {
        _equipsForBattle = equipsForBattle;
    }

    public List<UserEquip> Equips
    {
        get
        {
            // Uses the same lookup as EquipsForBattle but builds a fresh list on every read, so it
            // follows the current HeroEquips.
            var result = new List<UserEquip>();
            var data = DataService<long, UserData>.Instance;
            foreach (var heroEquipInfo in HeroEquips)
            {
                if (heroEquipInfo.Type != EquipInHeroType.Equipped)
                    continue;
                var userEquip = data.Get<UserEquip>(heroEquipInfo.UserEquipId);
                if (userEquip != null)
                    result.Add(userEquip);
            }
            return result;
        }
    }

    /// <summary>
    /// Returns false and changes nothing when no entry is both Lock and Unknown.
    /// </summary>
    public virtual bool UnLockSlot(EquipSlotType equipType)
    {
        foreach (var item in HeroEquips)
        {
            // Only the first locked slot of type Unknown is unlocked and retyped per call.
            if (item.TypeEquip == EquipSlotType.Unknown && item.Type == EquipInHeroType.Lock)
            {
                item.TypeEquip = equipType;
                item.Type = EquipInHeroType.UnLock;
                return true;
            }
        }
        return false;
    }

    private void CheckResetValue()
    {
        // Recomputes only when Level or Rarity differ from the values seen at the last recompute.
        if (_currentLevel != Level || _currentRarity != Rarity)
        {
            _currentLevel = this.Level;
            _currentRarity = this.Rarity;
            ResetValue();
        }
    }

    /// <summary>
    /// The base does nothing, so stats stay at their zero defaults unless a subclass assigns the
    /// protected fields here.
    /// </summary>
    public virtual void ResetValue()
    {
        //Override this method
    }

    public int Defence
    {
        get
        {
            CheckResetValue();
            return _defence;
        }
    }

    public int MagicAttack
    {
        get
        {
            CheckResetValue();
            return _magicAttack;
        }
    }

    public int PhysicAttack
    {
        get
        {
            CheckResetValue();
            return _physicAttack;
        }
    }

    public int HeathPoint
    {
        get
        {
            CheckResetValue();
            return _heathPoint;
        }
    }

    public int Speed
    {
        get
        {
            CheckResetValue();
            return _speed;
        }
    }

    public float CounterPercent
    {
        get
        {
            CheckResetValue();
            return _counterPercent;
        }
    }

    public float CritPercent
    {
        get
        {
            CheckResetValue();
            return _critPercent;
        }
    }

    public float LethalPercent
    {
        get
        {
            CheckResetValue();
            return _lethalPercent;
        }
    }

    /// <summary>
    /// Returns the block percentage held in _blockPercent.
    /// </summary>
    public float LethalPeBlockPercentrcent
    {
        get
        {
            CheckResetValue();
            return _blockPercent;
        }
    }

    public bool IsMaxRarity
    {
        get
        {
            // Requires Master to be non-null, and compares rarities by their integer values.
            return Rarity.ToInt() >= Master.MaxRarity.Rarity.ToInt();
        }
    }

    public bool HasEquipment
    {
        get
        {
            // True when any entry is Equipped, even if its equip id no longer resolves in the data
            // service.
            var userHeroEquip = HeroEquips.FirstOrDefault(x => x.Type == EquipInHeroType.Equipped);
            return !(userHeroEquip == null);
        }
    }

    /// <summary>
    /// The defaults here report no support, an empty support list and a selectable hero.
    /// </summary>
    public virtual bool HasSupport()
    {
        return false;
    }

    public virtual List<MasterEnemySupport> Supports()
    {
        return new List<MasterEnemySupport>();
    }

    public virtual bool CanSelect()
    {
        return true;
    }

    /// <summary>
    /// Matches UserEquipId on every entry whatever its Type, so locked and unlocked entries count
    /// too.
    /// </summary>
    public bool ContainEquip(long userEquipId)
    {
        foreach (var item in HeroEquips)
        {
            if (item.UserEquipId == userEquipId)
                return true;
        }
        return false;
    }
}
