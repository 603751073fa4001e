/// <summary>
/// Records that a user received one master equipment, with the received date and a new flag.
/// </summary>
[FirstLetterLowercase]
public class UserEquipCollection : UserModel {
    public UserEquipCollection() {
    }

    public long MasterEquipId {
        get;
        set;
    }

    public long ReceivedDate {
        get;
        set;
    }

    public bool IsNew {
        get;
        set;
    }
}
