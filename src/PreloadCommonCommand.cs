/// <summary>
/// Carries no data; only its type tells it apart.
/// </summary>
public class PreloadCommonCommand {
    public PreloadCommonCommand()
    {
        
    }
}
