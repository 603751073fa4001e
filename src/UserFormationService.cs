/*
 * Handles the user's formations: saving a formation to the store, requesting a formation upgrade,
 * finding formations by id or type, and mapping each formation type to fixed slot numbers. For
 * each known type the Def and Atk tables split slots 1 to 5 between them, so Basic gives Def 1,2
 * and Atk 3,4,5, and Offensive gives Def 1 and Atk 2,3,4,5. An unknown type gives empty lists from
 * both tables.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using uFrame.Kernel;
using com.lanbeto.aya2.flatbuffers.common;


public class UserFormationService : Service<UserFormationService> {

	public void UpdateUserFormation(UserFormation formation, System.Action onSuccess) {
		DataService<long, UserData>.Instance.Put( formation , onSuccess );
	}

	/// <summary>
	/// Only the formation type is sent. The default error message is switched off and a transparent
	/// waiting popup with threshold 0 is opened. Both outcomes close the popup before calling back,
	/// so callbacks run with it already gone.
	/// </summary>
	public void UpgradeFormation(UserDeck userDeck, UserFormation userFormation, System.Action<DeckUpgrateFormationResponse> onComplete, System.Action<com.lanbeto.aya2.flatbuffers.common.StatusCode> error = null)
	{
		var request = new DeckUpgrateFormationRequest
		{
			FormationType   = userFormation.MasterFormation.Type
		};
		request.SetDisableMessageError(true);
		uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand(){Transparent = true, Threshold = 0});
		request.Request<DeckUpgrateFormationResponse>(
			res =>
			{
				uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
				onComplete(res);
			},
			e =>
			{
				uFrameKernel.Instance.Publish(new CloseWaitingPopupCommand());
				if (error != null)
				{
					error(e);
				}
			});
	}

	/// <summary>
	/// Returns the first stored formation whose master type matches, or null if none does.
	/// </summary>
	public UserFormation GetUserFormationByType(FormationType formationType)
	{
		var allUserFormation = DataService<long, UserData>.Instance.GetAll<UserFormation>();
		return allUserFormation.FirstOrDefault(x => x.MasterFormation.Type == formationType);
	}

	public UserFormation Get(long id){                
        return DataService<long, UserData>.Instance.Get<UserFormation>(id);
    }

    public List<int> GetSlotsDefByFormationType(FormationType formationType)
    {
        var output = new List<int>();
        switch (formationType)
        {
            case FormationType.Basic:
                output = new List<int> { 1, 2 };
                break;
            case FormationType.Balanced:
                output = new List<int> { 1, 2, 3 };
                break;
            case FormationType.Defensive:
                output = new List<int> { 1, 2, 3, 4 };
                break;
            case FormationType.Offensive:
                output = new List<int> { 1 };
                break;
            default:
                output = new List<int>();
                break;
        }
        return output;
    }

    public List<int> GetSlotsAtkByFormationType(FormationType formationType)
    {
        var output = new List<int>();
        switch (formationType)
        {
            case FormationType.Basic:
                output = new List<int> { 3, 4, 5 };
                break;
            case FormationType.Balanced:
                output = new List<int> { 4, 5 };
                break;
            case FormationType.Defensive:
                output = new List<int> { 5 };
                break;
            case FormationType.Offensive:
                output = new List<int> { 2, 3, 4, 5 };
                break;
            default:
                output = new List<int>();
                break;
        }
        return output;
    }
}
