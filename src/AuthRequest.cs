/*
 * Authenticates the realtime connection with a token, retrying through a self-referencing callback
 * unless the server reports a kick-out or a token timeout.
 */
using System;
using com.lanbeto.aya2.flatbuffers.common;
public class AuthRequest : BaseRequest
{
    #region implemented abstract members of BaseRequest

    public override void Request<T>(Action<T> onSuccess, Action<StatusCode> onError = null)
    {
    }

    #endregion

	public AuthRequest()
	{
		
	}

    public void Request(string token, Action onSuccess)
    {
		// Declared before it is assigned so the lambda can pass itself to ProcessRetry, which lets
		// a retry rerun the whole show-loading and auth sequence.
		Action requestCallback = null;
		requestCallback = () => {			
			ShowLoading(false);
			Service<ApiRealtimeClient>.Instance.AuthRequest(RequestId, token, (obj) => {
				HideLoading();
				onSuccess();
			}, (error) => {
                // Kick-out and token timeout each go to their own routine and return before
                // reaching the generic retry path.
                if (error == (int)StatusCode.UserKickedOut)
                {
                    ProcessKickOut();
                    return;
                }
                if(error == (int)StatusCode.TokenTimeout)
                {
                    ProcessTokenTimeout();
                    return;
                }
                ProcessRetry(error, requestCallback, null);
            });
		};
        requestCallback();
    }
}
