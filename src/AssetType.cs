/// <summary>
/// What a downloaded resource is loaded as.
/// </summary>
public enum AssetType
{
    Prefab,
    Skeleton,
    Sprite,
    Texture2D,
    AnimationClip,
    AudioClip,
    Sound,
    Text
}
