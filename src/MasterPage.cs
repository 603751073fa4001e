/// <summary>
/// A named page of content whose Type alone is publicly settable.
/// </summary>
public class MasterPage : MasterModel {
    public string Name { get; private set; }
    public PageType Type { get; set; }
    public string Content { get; private set; }
}
