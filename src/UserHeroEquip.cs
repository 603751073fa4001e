/*
 * One equipment slot on a hero, holding the slot and equipment types plus the id of the user
 * equipment placed in it. UserEquip looks that id up in the user data store on every access.
 * FriendEquip instead returns an equipment object set directly through SetFriendEquip.
 */
using System;
using JsonFx.Json;

[FirstLetterLowercase]
public class UserHeroEquip : BaseModel {
    private UserEquip _friendEquip;

    public UserHeroEquip() {
    }

    public UserHeroEquip(EquipInHeroType type, EquipSlotType equipType) {
        // This overload starts with UserEquipId 0, so no equipment is assigned.
        this.UserEquipId = 0;
        this.Type = type;
        this.TypeEquip = equipType;
    }

    public UserHeroEquip(long userEquipId, EquipInHeroType type, EquipSlotType equipType) {
        this.UserEquipId = userEquipId;
        this.Type = type;
        this.TypeEquip = equipType;
    }

    public long UserEquipId {
        get;
        set;
    }

    public EquipInHeroType Type {
        get;
        set;
    }

    public EquipSlotType TypeEquip {
        get;
        set;
    }

    public UserEquip UserEquip {
        get {
            return DataService<long, UserData>.Instance.Get<UserEquip>(UserEquipId);
        }
    }

    public void SetFriendEquip(UserEquip equip) {
        _friendEquip = equip;
    }

    public UserEquip FriendEquip {
        get {
            return _friendEquip;
        }
    }
}
