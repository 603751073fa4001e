/*
 * A user's formation with its level and lazily cached lookups: the master formation by MasterId,
 * and the defence and attack slot lists that UserFormationService returns for that master's type.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

[FirstLetterLowercase]
public class UserFormation : UserModel {
    private MasterFormation _masterFormation;

    public UserFormation() {
        this.Level = 1;
    }

    public long MasterId {
        get;
        set;
    }

    public int Level {
        get;
        set;
    }

    public override void ResetCache()
    {
        base.ResetCache();
        // All three caches are cleared together because the slot lists come from the master
        // formation's type; clearing only the master would leave slots from the old type.
        _masterFormation = null;
        _slotsDef = null;
        _slotsAtk = null;
    }

    public MasterFormation MasterFormation {
        get {
            if (_masterFormation == null) {
                _masterFormation = DataService<long, MasterData>.Instance.Get<MasterFormation>(MasterId);
            }
            return _masterFormation;
        }
    }

    private List<int> _slotsDef;
    public List<int> SlotsDef {
        get {
            if (_slotsDef == null) {
                _slotsDef = Service<UserFormationService>.Instance.GetSlotsDefByFormationType(MasterFormation.Type);
            }
            return _slotsDef;
        }
    }

    private List<int> _slotsAtk;
    public List<int> SlotsAtk {
        get {
            if (_slotsAtk == null) {
                _slotsAtk = Service<UserFormationService>.Instance.GetSlotsAtkByFormationType(MasterFormation.Type);
            }
            return _slotsAtk;
        }
    }
}
