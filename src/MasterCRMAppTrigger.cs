/// <summary>
/// Empty master record; it carries only what MasterModel defines.
/// </summary>
public class MasterCRMAppTrigger : MasterModel {

}
