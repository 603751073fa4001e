/*
 * Empty subclass of SequenceTaskDoneCommand; it adds no members, only a distinct type.
 */
using UniRx;

public class RefeshUnlockFeatureDoneCommand : SequenceTaskDoneCommand 
{
	
}
