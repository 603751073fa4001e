/// <summary>
/// An empty command class with no fields or behavior.
/// </summary>
public class InitCommand {
    public InitCommand()
    {
        
    }
}
