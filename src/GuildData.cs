/// <summary>
/// Event names for guild screens; they must match the names used by Notify and Listen.
/// </summary>
public static class GuildEventDefine
{
    public const string CheckIn = "CheckIn";
    public const string OnRemoveGuild = "OnRemoveGuild";
    public const string OnApplyGuild = "OnApplyGuild";

    public const string LoadListRequestOut = "LoadListRequestOut";
    public const string LoadListRequestIn = "LoadListRequestIn";

    public const string LoadListMember = "LoadListMember";

    public const string UpdateScreenStatus = "UpdateScreenStatus";

    public const string LeaveGuildSuccess = "LeaveGuildSuccess";
}

/// <summary>
/// Guild history entry kinds; the inline comments give the Vietnamese meaning of each.
/// </summary>
public enum GuildHistoryAction
{
	None, // Không xảy ra bất kì hành động nào

    Joined, // Gia nhập
	Left, // Rời khỏi
	Kicked, // bị kick

	Notified, // Thay đổi thông báo
	Introduced, // Thay đổi giới thiệu
	Named, // Thay đổi tên
	ChangeIcon, // Thay đổi biểu tượng
	LevelUp, // Tăng cấp bang hội
	PromoteSubMaster, // Thăng chức cho những thành viên bang hội khác thành Phó bang
	DelegateMaster, // Nhường lại vị trí bang chủ
    ChangePublishStatus, // Đóng/mở chế độ công khai

    /// <summary>
    /// These four cover automatic changes made one day after a guild is disbanded.
    /// </summary>
    SubMasterResign, // Phó bang hội từ chức khi giải tán bang hội sau 1 ngày
    SubMasterDismissal, // Phó bang hội bị cách chức khi giải tán bang hội sau 1 ngày
    AutoDelegateMaster, // Là tự đồng nhường quyền khi giải tán bang hội sau 1 ngày
    AutoDismissalMaster // Là tự đồng hủy quyền bang chủ khi giải tán bang hội sau 1 ngày
}

/// <summary>
/// Member is 0 and None is 1, so the default value is Member, not None.
/// </summary>
public enum GuildScreenStatus
{
    Member,
    None,
    Master
}
