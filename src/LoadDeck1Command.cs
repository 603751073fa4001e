/// <summary>
/// Plain empty class with no base type, unlike the ViewModelCommand subclasses.
/// </summary>
public class LoadDeck1Command
{
    public LoadDeck1Command()
    {
    }
}
