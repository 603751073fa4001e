/// <summary>
/// Another empty command class, with no data of its own.
/// </summary>
public class InitDoneCommand {
    public InitDoneCommand()
    {
        
    }
}
