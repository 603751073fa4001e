public class MasterSettingChapter : MasterModel
{
    /// <summary>
    /// Thời gian reset (UTC) (sec). Giá trị trả về từ server có thể xài trực tiếp.
    /// </summary>
    public long ResetTime { get; set; }
    /// <summary>
    /// Nhận thưởng lần đầu.
    /// </summary>
    public bool FirstClearReward  { get; set; }
    /// <summary>
    /// Cho phép xài chức năng occurence
    /// </summary>
    public bool Enable  { get; set; }
}
