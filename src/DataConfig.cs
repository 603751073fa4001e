/// <summary>
/// Holds the key string "id" as a shared constant.
/// </summary>
public static class DataConfig
{
    public const string IdKey = "id";
}
