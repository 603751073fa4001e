/// <summary>
/// A command type with no fields or behaviour; it declares only an empty parameterless constructor.
/// </summary>
public class ExchangeThisDungeonPackCommand
{
    public ExchangeThisDungeonPackCommand()
    {
    }
}
