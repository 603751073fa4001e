/// <summary>
/// Describes one scheduled notification: its text, type, enable and limit flags, a period with its
/// unit, a day range, a time string and loop settings, all publicly settable.
/// </summary>
public class MasterNotification : MasterModel
{
    public string Name { get; set; }
    public string Message { get; set; }
    public NotificationType Type { get; set; }
    public bool IsEnable { get; set; }
    public bool IsLimit { get; set; }
    public int Period { get; set; }
    public PeriodType PeriodType { get; set; }
    public long StartDay { get; set; }
    public long EndDay { get; set; }
    public string TimeToExecute { get; set; }
    public bool IsLoop { get; set; }
    public int LoopInterval { get; set; }
}
