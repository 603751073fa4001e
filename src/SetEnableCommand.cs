/// <summary>
/// An empty class: it holds no state, and its constructor does nothing.
/// </summary>
public class SetEnableCommand
{
    public SetEnableCommand()
    {
    
    }
}
