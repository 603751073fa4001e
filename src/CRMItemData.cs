/// <summary>
/// One row of the CRM event lists: the event, and whether it is shown as a partner-app event.
/// </summary>
public class CRMItemData
{
    public MasterCRMEvent CRMEvent;
    public bool IsAttracting;
}
