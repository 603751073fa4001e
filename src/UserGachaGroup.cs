/// <summary>
/// Per-user record tying a master gacha group id to a limited count.
/// </summary>
[FirstLetterLowercase]
public class UserGachaGroup : UserMasterModel {

    public UserGachaGroup() {
    }

    public long MasterGroupId {
        get;
        set;
    }    

    public int LimitedNumber {
        get;
        set;
    }
}
