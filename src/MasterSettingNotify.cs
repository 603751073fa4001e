/*
 * Keeps a title and two lists of message ids, one for notifications and one for tips, and turns
 * each list into MasterNotifyMessage objects on first read. Both getters look the ids up in the
 * master data service, skip ids that resolve to nothing and keep the original order, so the
 * results can be shorter than the id lists. The built lists stay cached until ResetCache nulls
 * them. Replacing Notify or Tip through their public setters does not rebuild a list that has
 * already been built.
 */
using System.Collections.Generic;

public class MasterSettingNotify : MasterModel
{
    public string Title { get; set; }
    public List<long> Notify { get; set; }
    public List<long> Tip { get; set; }

    private List<MasterNotifyMessage> _notifyMessages;
    private List<MasterNotifyMessage> _tipMessages;
    public override void ResetCache()
    {
        base.ResetCache();
        _notifyMessages = null;
        _tipMessages = null;
    }
    public List<MasterNotifyMessage> NotifyMessages {
        get {
            if (_notifyMessages == null)
            {
                _notifyMessages = new List<MasterNotifyMessage>();

                for (int i = 0; i < Notify.Count; i++)
                {
                    var message = DataService<long, MasterData>.Instance.Get<MasterNotifyMessage>(Notify[i]);
                    if (message != null)
                    {
                        _notifyMessages.Add(message);
                    }
                }
            }
            return _notifyMessages;
        }
    }

    public List<MasterNotifyMessage> TipMessages {
        get {
            if (_tipMessages == null)
            {
                _tipMessages = new List<MasterNotifyMessage>();

                for (int i = 0; i < Tip.Count; i++)
                {
                    var message = DataService<long, MasterData>.Instance.Get<MasterNotifyMessage>(Tip[i]);
                    if (message != null)
                    {
                        _tipMessages.Add(message);
                    }
                }
            }
            return _tipMessages;
        }
    }
}
