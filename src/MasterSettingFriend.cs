/*
 * Friend-system limits: friend count, daily adds and deletes, pending requests each way,
 * suggestions, honor sent, received and allowed per day, and invite texts for three social
 * networks.
 */
using System.ComponentModel;

public class MasterSettingFriend : MasterModel
{
    public int MaxFriend { get; private set; }
    public int MaxAddPerDay { get; private set; }
    public int MaxDeletePerDay { get; private set; }
    public int MaxRequestIn { get; private set; }
    public int MaxRequestOut { get; private set; }
    public int MaxSuggestFriend { get; private set; }
    public int MaxHonorReceivePerday { get; private set; }
    public int HonorOnSend { get; private set; }
    public int HonorOnReceive { get; private set; }
    public string FacebookInviteMessage { get; private set; }
    public string TwitterInviteMessage { get; private set; }
    public string LineInviteMessage { get; private set; }
    /// <summary>
    /// DefaultValue from System.ComponentModel only records 1 as metadata and does not initialise
    /// the property, so EnableSendDuration starts at 0 unless something reading the attribute
    /// applies it.
    /// </summary>
    [DefaultValue(1)]
    public int EnableSendDuration { get; private set; }
}
