/*
 * Friend link record holding the friend's id, status, invite flag and last honor send time;
 * CreatedDate and ModifiedDate are mapped to the _created and _modified keys.
 */
using JsonFx.Json;

[FirstLetterLowercase]
public class UserFriend : UserModel {
    public UserFriend() {
    }

    public long FriendId {
        get;
        set;
    }

    public bool Invited {
        get;
        set;
    }

    public FriendStatusTypeEnum FriendStatus {
        get;
        set;
    }

    public long LastTimeSendHonor {
        get;
        set;
    }

    [KeyName("_created")]
    public long CreatedDate {
        get;
        set;
    }

    [KeyName("_modified")]
    public long ModifiedDate {
        get;
        set;
    }

}
