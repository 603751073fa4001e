/// <summary>
/// Declares the gacha pack controller, adding nothing beyond its base class.
/// </summary>
public class GachaPackController : GachaPackControllerBase
{
}
