/// <summary>
/// Skin avatar resource entry whose display name comes from master skin data.
/// </summary>
public class MasterSkinAvatar : BaseModel
{
    public long ResourceId { get; private set; }

    public long Skin { get; private set; }
    /// <summary>
    /// Looked up on every read; when no skin is found, GameDefine.DEFAULT_SKIN_NAME is returned.
    /// </summary>
    public string SkinName
    {
        get
        {
            MasterSkin masterSkin = DataService<long, MasterData>.Instance.Get<MasterSkin>(Skin);

            if (masterSkin != null)
                return masterSkin.Name;

            return GameDefine.DEFAULT_SKIN_NAME;
        }
    }
}
