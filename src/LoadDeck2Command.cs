/// <summary>
/// Plain empty class, not derived from ViewModelCommand, with no members.
/// </summary>
public class LoadDeck2Command
{
    public LoadDeck2Command()
    {
    }
}
