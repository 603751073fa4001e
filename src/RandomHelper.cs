/// <summary>
/// Random rolls the game draws from the engine's generator.
/// </summary>
public static class RandomHelper
{
    /// <summary>
    /// A number from 0 up to max.
    /// </summary>
    public static float RandomFloat(float max)
    {
        return UnityEngine.Random.Range(0f, max);
    }

    /// <summary>
    /// A whole number from min up to max, max excluded.
    /// </summary>
    public static int RandomInt(int min, int max)
    {
        return UnityEngine.Random.Range(min, max);
    }
}
