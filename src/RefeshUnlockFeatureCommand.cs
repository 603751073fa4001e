/// <summary>
/// Empty subclass of SequenceTaskCommand; it adds no members, only a distinct type.
/// </summary>
public class RefeshUnlockFeatureCommand : SequenceTaskCommand 
{
	
}
