/// <summary>
/// Concrete loader; its empty Load override adds nothing, and registration stays in the base
/// LoadAsync.
/// </summary>
public class NewsSubSystemLoader : NewsSubSystemLoaderBase
{
    public override void Load()
    {
        
    }
}
