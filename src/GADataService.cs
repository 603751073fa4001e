/*
 * Keeps one lazily loaded UserGAData record and uses it so that each analytics event is sent once.
 * Data loads the record from the user data store on first access, or creates and stores a fresh
 * one with empty lists. The methods that change state edit that cached object and then write it
 * back through UpdateData. LogQuest and CheckCompleteNewbie send events only when their stored
 * marker is absent, and SetStartTime keeps only the first time recorded for each tutorial.
 */
using System.Linq;

public class GADataService : Service<GADataService> {
    public GADataService() {
    }

    private UserGAData _data;
    public UserGAData Data {
        get
        {
            if (_data == null) {
                // The store is read only on the first access; later accesses reuse _data without
                // reading the store again.
                _data = DataService<long, UserData>.Instance.GetOne<UserGAData>();
                if (_data == null) {
                    _data = new UserGAData();
                    // A new record takes the current tick count as its Id, and both lists start
                    // empty so LogQuest and SetStartTime can add to them directly.
                    _data.Id = System.DateTime.Now.Ticks;
                    _data.ListQuest = new System.Collections.Generic.List<GANewbieQuest>();
                    _data.TutorialLogTimes = new System.Collections.Generic.List<TutorialStartTime>();
                    this.UpdateData(_data);
                }                
            }
            return _data;
        }
    }

    public void UpdateData(UserGAData data, System.Action onSuccess = null) {
        DataService<long, UserData>.Instance.Put(data, onSuccess);
    }

    /// <summary>
    /// This overload writes the cached _data field, so Data must have been read at least once
    /// before it is called.
    /// </summary>
    public void UpdateData(System.Action onSuccess = null) {
        this.UpdateData(_data, onSuccess);
    }

    public void SetTimeStartPlayManual() {
        UnityEngine.Debug.LogWarning("SetTimeStartPlayManual: "+TimeHelper.CurrentTimeStamp());
        this.Data.TimeStartPlayManual = TimeHelper.CurrentTimeStamp();
        this.UpdateData(this.Data);
    }

    public void LogQuest(QuestType type, long parentId, long childId) {
        // Duplicate check: a parent/child pair already in ListQuest returns before anything is
        // stored or logged, so this method sends each pair at most once.
        GANewbieQuest gaQuestInfo = Data.ListQuest.FirstOrDefault<GANewbieQuest>(x => x.ParentId.Equals(parentId) && x.ChildId.Equals(childId));
        if (gaQuestInfo != null) {
            return;
        }
        Data.ListQuest.Add(new GANewbieQuest{
            ParentId = parentId,
            ChildId = childId
        });

        // The pair is saved before the event is sent, whatever the quest type; types other than
        // Newbie and SPMission are stored but log nothing.
        this.UpdateData(this.Data);

        if (type == QuestType.Newbie) {            
            GoogleAnalyticHelper.Instance.LogEvent("PROGRESSION","Newbie Quest Complete", GADefine.Labels.FormatQuestNewBie(parentId, childId), 0);
        } else if (type == QuestType.SPMission) {
            GoogleAnalyticHelper.Instance.LogEvent("PROGRESSION", "SPMission Quest Complete", GADefine.Labels.FormatQuestSPMission(parentId, childId), 0);
        }
    }

    public void CheckCompleteNewbie() {
        System.Collections.Generic.List<MasterQuestItem> listItems = Service<QuestService>.Instance.GetQuestItemsForNewbie(false);
        // Only an empty list of remaining newbie quest items counts as completion.
        if (listItems.Count <= 0) {
            UserGAData gaData = this.Data;
            if (!gaData.IsQuestNewbieCompleted) {
                // Time elapsed since SetTimeStartPlayManual, in TimeHelper's timestamp units; if
                // that was never called, the start is 0 and totalTime equals the current
                // timestamp.
                long totalTime = TimeHelper.CurrentTimeStamp() - gaData.TimeStartPlayManual;
                GoogleAnalyticHelper.Instance.LogTiming("Time to Complete Newbie Quest", "Complete newbie quest", totalTime, string.Empty);
                gaData.IsQuestNewbieCompleted = true;
                this.UpdateData(gaData);
            }
        }
    }

    public long GetStartTime(GADefine.TutorialValues tutorial) {
        UserGAData gaData = this.Data;
        foreach (TutorialStartTime item in gaData.TutorialLogTimes) {
            if (item.Tutorial == tutorial) {
                return item.Time;
            }
        }
        // A result of 0 means no start time was recorded for this tutorial.
        return 0;
    }

    public void SetStartTime(GADefine.TutorialValues tutorial, long time) {
        UserGAData gaData = this.Data;
        TutorialStartTime item = gaData.TutorialLogTimes.FirstOrDefault<TutorialStartTime>(x => x.Tutorial == tutorial);
        // Only the first call for a tutorial stores a time; later calls keep the original time and
        // skip the write.
        if (item == null) {
            gaData.TutorialLogTimes.Add(new TutorialStartTime {
                Tutorial = tutorial,
                Time = time
            });

            this.UpdateData();
        }
    }
}
