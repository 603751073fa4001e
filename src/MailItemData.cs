/*
 * Holds what a mail row shows and needs: the mail, reward and resource names with icon ids, expiry
 * time, type, and a claim-all refresh callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailItemData
{
    public MailBoxView MailBoxRef;
    public UserMail UserMail;
    public string ReciveResource;
    public string FeatureName;
    public string RewardName;
    public long ReciveResourceIcon;
    public long RewardIcon;
    public long ExpireTime;
    public MasterReward MasterReward;
    public MailItemType Type;
	public System.Action RefeshButtonClaimAll;
}
