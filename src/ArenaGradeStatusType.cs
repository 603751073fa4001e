/// <summary>
/// Where an arena grade stands for the user: not reached yet, the grade the user is in, or one
/// already passed.
/// </summary>
public enum ArenaGradeStatusType
{
    Locked,
    Current,
    Passed
}
