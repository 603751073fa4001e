/// <summary>
/// Arena session window whose status is computed on every read from the current timestamp: before
/// StartTime is New, inside the window is Going, after EndTime is Completed, and Done covers
/// whatever case is left.
/// </summary>
public class MasterArenaSession  {
	public MasterArenaSession() {}
	public MasterArenaSession(long id, long startTime, long endTime) {
		StartTime = startTime;
		EndTime = endTime;
	}
	public string Name { get; private set; }
	public long StartTime { get; private set; }
	public long EndTime { get; private set; }

	public EventStatusType SessionStatus {
		get {
			EventStatusType status = EventStatusType.Done;

			// Checks run in order, so a future start time yields New even if the window check
			// would also pass.
			if (TimeHelper.CurrentTimeStamp () < StartTime) {
				status = EventStatusType.New;
			} else if (TimeHelper.CheckNowIsInTime(StartTime, EndTime)) {
				status = EventStatusType.Going;
			} else if (TimeHelper.CurrentTimeStamp () > EndTime) {
				status = EventStatusType.Completed;
			}

			return status;
		}
	}

	/// <summary>
	/// True unless the session is under way now.
	/// </summary>
	public bool IsOutOfSession {
		get {
			return SessionStatus != EventStatusType.Going;
		}
	}
}
