/// <summary>
/// Skin with its skin and hero icons, naming itself through master skin data.
/// </summary>
public class MasterSkinItem : BaseModel
{
    public long Skin { get; private set; }

    public long SkinIcon { get; private set; }

    public long HeroIcon { get; private set; }

    /// <summary>
    /// Fetches MasterSkin by Skin on each read, falling back to GameDefine.DEFAULT_SKIN_NAME when
    /// the result is null.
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
