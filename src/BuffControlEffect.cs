/// <summary>
/// Buff control effect record carrying a single settable effect type value.
/// </summary>
public class BuffControlEffect : BaseModel
{
    public BuffControlEffectType Type { get; set; }
}
