/// <summary>
/// The outcome of a local business rule: result 0 on success, 1 on failure, with the error's code
/// and message.
/// </summary>
public class BusinessResult
{
    public BusinessResult()
    {
    }

    public int result;

    public int errorCode;

    public string errorMessage;
}
