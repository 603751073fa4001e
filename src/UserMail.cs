/*
 * Describes one mail item: sender, subject, send and expiry times, and an attached reward.
 */
using UnityEngine;

[FirstLetterLowercaseAttribute]
public class UserMail : UserModel
{
	public UserMail() { }

    public MailSenderType SenderType { get; set; }
    public string SenderName { get; set; }
    public long SenderAvatarId { get; set; }
    public string Subject { get; set; }
    public long SendTime { get; set; }
    public long ExpireTime { get; set; }
    public MasterReward Reward { get; set; }

    /// <summary>
    /// An explicit sender name wins; a null or empty name falls back to a name that MailService
    /// derives from SenderType.
    /// </summary>
    public string Title
    {
        get
        {
            if (string.IsNullOrEmpty(SenderName))
            {
                return MailService.GetSenderName(SenderType);
            }

            return SenderName;
        }
    }
}
