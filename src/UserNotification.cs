/*
 * Stores a notification's master id and its push time.
 */
using UnityEngine;

[FirstLetterLowercaseAttribute]
public class UserNotification : UserModel
{
    public UserNotification() { }

    public long MasterId { get; set; }

    public int PushTime { get; set; }
}
