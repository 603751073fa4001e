using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Raid stage
/// </summary>
[FirstLetterLowercase]
public class RaidStage : UserModel
{
    #region Constructor
    public RaidStage()
    {

    }
    #endregion

    #region Property
    /// <summary>
    /// Id of user who found out this raid
    /// </summary>
    public long FindOutUserId { get; set; }

    /// <summary>
    /// Time to find out
    /// </summary>
    public long FindOutTime { get; set; }

    /// <summary>
    /// Time to finish
    /// </summary>
    public long FinishedTime { get; set; }

    /// <summary>
    /// Level of boss
    /// </summary>
    public int BossLevel { get; set; }

    /// <summary>
    /// Total raid boss HP
    /// </summary>
    public int BossTotalHp { get; set; }

    /// <summary>
    /// Raid Status
    /// </summary>
    public RaidStageStatus Status { get; set; }

    /// <summary>
    /// List users that already received reward.
    /// </summary>
    public List<long> RewardReceivedUsers { get; set; }

    /// <summary>
    /// List users that already shared to another screen.
    /// </summary>
    public List<long> SharedUsers { get; set; }

    /// <summary>
    /// List damage informations.
    /// </summary>
    public List<RaidDamage> Damages { get; set; }

    /// <summary>
    /// Is tutorial
    /// </summary>
    public bool Tutorial { get; set; }

    #endregion

    #region Cache

    private MasterRaidStage _master;

    #endregion

    public override void ResetCache()
    {
        base.ResetCache();
        _master = null;
    }

    #region getters

    /// <summary>
    /// Get master raid stage
    /// </summary>
    public MasterRaidStage Master
    {
        get
        {
            if (_master == null)
            {
                // The cache is cleared in ResetCache. The service has no input from this stage.
                _master = Service<UserRaidService>.Instance.GetMasterStage();
            }

            return _master;
        }
    }

    /// <summary>
    /// Check if this is found by current user or not
    /// </summary>
    public bool IsMyFoundRaid()
    {
        // Compares with the logged-in user's id, so the result depends on who is signed in.
        return FindOutUserId.Equals(Service<UserInfoService>.Instance.UserInfo.Id);
    }

    /// <summary>
    /// Check is in time to battle
    /// </summary>
    public bool IsInTime => RemainTime > 0 || Service<TutorialService>.Instance.IsRunningTutorial(TutorialDefine.Raid);


    /// <summary>
    /// Remain time to battle
    /// </summary>
    public long RemainTime
    {
        get
        {
            var passTime = TimeUtil.CurrentTimeStamp() - FindOutTime;
            // ExpiredTime is in minutes and the timestamps are in milliseconds. For example, an
            // ExpiredTime of 60 allows 3,600,000 ms after FindOutTime.
            var remainTimeMs = Master.ExpiredTime * TimeHelper.MILISECOND_IN_MINUTE - passTime;
            if (remainTimeMs < 0)
            {
                remainTimeMs = 0;
            }

            return remainTimeMs;
        }
    }

    /// <summary>
    /// Check if raid was completed or not
    /// </summary>
    public bool IsCompleted
    {
        get
        {
            // An expired raid is complete unless it is the tutorial raid. A tutorial raid
            // completes only by winning.
            if (!IsInTime && !Tutorial)
            {
                return true;
            }

            if (IsWin)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Check if current user won or not
    /// </summary>
    public bool IsWin => RemainHp <= 0;

    /// <summary>
    /// Rest HP of boss
    /// </summary>
    public int RemainHp
    {
        get
        {
            // Damages must be non-null. It adds the damage of every attacker, not only the current
            // user.
            var totalDamage = Damages.Sum(x => x.Damage);
            var remainHp = BossTotalHp - totalDamage;
            if (remainHp < 0)
            {
                // Clamped at 0 so that overkill does not show negative HP. IsWin then checks for
                // 0.
                remainHp = 0;
            }

            return remainHp;
        }
    }

    /// <summary>
    /// Check if current user did damage raid boss or not
    /// </summary>
    public bool HasMyDamage
    {
        get
        {
            var myid = Service<UserInfoService>.Instance.UserInfo.Id;
            return Damages.Any(dam => dam.AttackerId.Equals(myid));
        }
    }

    #endregion
}
