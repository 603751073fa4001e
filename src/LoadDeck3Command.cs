/// <summary>
/// Plain class with only an empty constructor and no ViewModelCommand base.
/// </summary>
public class LoadDeck3Command
{
    public LoadDeck3Command()
    {
    }
}
