/// <summary>
/// User record whose Id is read from the _id key; UserMasterModel adds a MasterId, and its Compare
/// treats two records as matching when either their Ids or their MasterIds are equal.
/// </summary>
public class UserModel : Model {
	public UserModel () : base() {

	}

	[KeyName("_id")]
	public override long Id {
		get;
		set;
	}
}

public class UserMasterModel : UserModel {
	public UserMasterModel () : base() {
	}
	public long MasterId { get; set; }

	/// <summary>
	/// The Id check runs first; e.g. Ids 1 and 2 that both have MasterId 5 still count as matching.
	/// </summary>
	public new static bool Compare(UserModel t1, UserModel t2) {
		if (t1.Id.Equals(t2.Id)) {
			return true;
		}

		var thisModel = t1 as UserMasterModel;
		var compareModel = t2 as UserMasterModel;
		if (thisModel.MasterId.Equals(compareModel.MasterId)) {
			return true;
		}
		return false;
	}
}
