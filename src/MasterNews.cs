/// <summary>
/// A news entry with title, category, message type, target devices, page, content, banner and
/// priority. IsValidNow passes StartDate and EndDate to TimeHelper.CheckNowIsInTime, and
/// AlwaysFirst is the only publicly settable value.
/// </summary>
public class MasterNews : MasterModel {
    public bool AlwaysFirst { get; set; }
    public string Title { get; private set; }
    public CategoryTypeEnum CategoryType { get; private set; }
    public MessageTypeEnum MessageType { get; private set; }
    public Devices DeviceTypes { get; private set; }
    public long Page { get; private set; }
    public string Content { get; private set; }
    public long Banner { get; private set; }
    public int Priority { get; private set; }
    public long StartDate { get; private set; }
    public long EndDate { get; private set; }
    public long UpdateDate { get; private set; }
    public bool IsValidNow()
    {
        return TimeHelper.CheckNowIsInTime(StartDate, EndDate);
    }
}

/// <summary>
/// Per-platform flags read through MasterNews.DeviceTypes; both are plain settable booleans.
/// </summary>
public class Devices {
    public bool IOS { get; set; }
    public bool ANDROID { get; set; }
}
