/// <summary>
/// The deck kind a PlayerMultiPanelDeckView prefab is set to and copies into its view model;
/// written from those callers, which name no member.
/// </summary>
public enum BattleMultiDeckType
{
}
