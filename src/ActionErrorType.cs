/// <summary>
/// What ThreadManager hands an error callback when work it ran on a pool thread failed.
/// </summary>
public enum ActionErrorType
{
    EXCEPTION,
}
