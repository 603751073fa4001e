/*
 * A user's equipment piece with its stat list, plus EquipStat for each stat entry. Changes made
 * through InsertOrUpdateStat keep at most one entry per StatType. The master definition is looked
 * up by MasterId and cached.
 */
using System.Collections.Generic;
using UnityEngine;

[FirstLetterLowercase]
public class UserEquip : UserModel {
    private MasterEquip _master;

    public UserEquip() {
        this.Id = -1;
        this.MasterId = -1;
        // CreateTime is stamped when the object is constructed, and Level is left at 0.
        this.Exp = GameDefine.MIN_EQUIP_EXP;
        this.UserHeroId = 0;
        this.IsLock = false;
        this.CreateTime = TimeHelper.CurrentTimeStamp();
        this.Stats = new List<EquipStat>();
    }

    public long MasterId {
        get;
        set;
    }

    public int Level {
        get;
        set;
    }

    public int Exp {
        get;
        set;
    }

    public long UserHeroId {
        get;
        set;
    }

    public bool IsLock {
        get;
        set;
    }

    public long CreateTime {
        get; set;
    }

    public bool IsNew {
        get;
        set;
    }

    public List<EquipStat> Stats {
        get;
        set;
    }
    
    public override void ResetCache() {
        base.ResetCache();
        _master = null;
    }

    public bool IsUsed {
        get {
            // Any positive UserHeroId counts as equipped; 0 or a negative value means the piece is
            // free.
            return this.UserHeroId > 0;
        }
    }

    public EquipStat InsertOrUpdateStat(StatType statType, float value, bool isFixed) {
        EquipStat stat = GetStat(statType);
        // A value within float.Epsilon of zero removes the stat and returns the removed entry, or
        // null when none existed. Otherwise the existing entry is updated or a new one is
        // appended.
        if (Mathf.Abs(value) < float.Epsilon) {
            //remove stat
            if (stat != null) {                
                this.Stats.Remove(stat);
            }
        } else if (stat != null) {
            stat.Value = value;
            stat.IsFixed = isFixed;
        } else {
            stat = new EquipStat(statType, value, isFixed);
            this.Stats.Add(stat);
        }
        return stat;
    }

    public float GetStatValue(StatType statType, float defaultValue = 0) {
        EquipStat s = GetStat(statType);
        // The stat's ValueInt is returned, so fractions are dropped and 12.9 gives 12.0; a missing
        // stat gives defaultValue.
        return s == null ? defaultValue : s.ValueInt;
    }

    public EquipStat GetStat(StatType statType) {
        for (int i = 0; i < Stats.Count; i++) {
            EquipStat stat = Stats[i];
            if (stat.StatType == statType) {
                return stat;
            }
        }
        return null;
    }

    public MasterEquip Master {
        get {
            // The master is fetched again whenever MasterId no longer matches the cached one, so
            // changing MasterId takes effect without ResetCache.
            if (_master == null || _master.Id != MasterId) {
                _master = DataService<long, MasterData>.Instance.Get<MasterEquip>(MasterId);
            }
            return _master;
        }
    }

    public int Price {
        get {
            // Price is the rarity enum value times 1000 plus Level times 100, so rarity 3 at level
            // 5 costs 3500.
            return ((int)Master.Rarity) * 1000 + Level * 100;
        }
    }
}

[FirstLetterLowercase]
public class EquipStat : BaseModel {
    public EquipStat() {
    }

    public EquipStat(StatType type, float value, bool fix) {
        this.StatType = type;
        this.Value = value;
        this.IsFixed = fix;
    }

    public StatType StatType {
        get;
        set;
    }

    public float Value {
        get;
        set;
    }

    public bool IsFixed {
        get;
        set;
    }

    public int ValueInt {
        get {
            // The cast truncates toward zero, so -2.7 gives -2.
            return (int)this.Value;
        }
    }
}
