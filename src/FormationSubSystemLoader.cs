/// <summary>
/// Loader with no behaviour of its own: Load just calls base.Load.
/// </summary>
public class FormationSubSystemLoader : FormationSubSystemLoaderBase {
    
    public override void Load() {
        base.Load();
    }
}
