using uFrame.Kernel;

/// <summary>
/// The root of the battle scene, loaded by name (LoadSceneCommand) when a battle starts; its
/// SceneLoaderEvent is what the layer manager waits for.
/// </summary>
public class BattleScene : Scene
{
}
