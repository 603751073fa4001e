/// <summary>
/// Empty subclass of SequenceTaskDoneCommand; it adds no members, only a distinct type.
/// </summary>
public class CheckUserLevelUpDoneCommand : SequenceTaskDoneCommand 
{
	
}
