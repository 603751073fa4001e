/// <summary>
/// Login reward item with name, image, voice and message fields.
/// </summary>
public class LoginRewardItem : BaseModel
{
    public long ItemId { get; set; }

    public string Name { get; set; }

    public long Image { get; set; }

    public long Voice { get; set; }

    public string Message { get; set; }
}
