/*
 * Plain persisted records for analytics bookkeeping. UserGAData holds one user's manual-play start
 * time, completion flags, the list of logged quest parent/child pairs and a start time per
 * tutorial. GANewbieQuest and TutorialStartTime are the elements of its two lists.
 */
using System.Collections.Generic;
public class GANewbieQuest : BaseModel {
    public GANewbieQuest() {
    }
    public long ParentId {
        get;
        set;
    }
    public long ChildId {
        get;
        set;
    }
}

public class TutorialStartTime: BaseModel {
    public TutorialStartTime() {
        
    }

    public GADefine.TutorialValues Tutorial {
        get;
        set;
    }

    public long Time {
        get;
        set;
    }
}

public class UserGAData : UserModel {
    public UserGAData() {
    }

    public long TimeStartPlayManual {
        get;
        set;
    }

    public bool IsQuestNewbieCompleted {
        get;
        set;
    }

    public bool IsFinishDownloadContent1 {
        get;
        set;
    }

    public List<GANewbieQuest> ListQuest {
        get;
        set;
    }

    public List<TutorialStartTime> TutorialLogTimes {
        get;
        set;
    }
}
