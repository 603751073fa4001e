/// <summary>
/// What a row of a master data or resource sync does to the stored row.
/// </summary>
public enum ActionTypeEnum
{
    NONE = 0,
    INSERT = 1,
    UPDATE = 2,
    DELETE = 3
}
