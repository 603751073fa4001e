/*
 * Keeps the account identity record, UserMeta, in the DataService store and mirrors it to a JSON
 * file under the persistent data path, AES-encrypted when SecurityService.KEY is set. GetUserMeta
 * reads the store first, restores from the file when the store is empty, and rewrites the file
 * when only the store has the record. UpdateUserMeta applies a mutation, writes the file and then
 * puts the record. Login registers a user who has no UniqueId yet, or logs in with the stored id
 * pair, then sends the session token through SendAuthentication before reporting success. Two
 * device flags are kept in PlayerPrefs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using com.lanbeto.aya2.flatbuffers.api;
using UnityEngine;
using MiniJSON;

public class UserMetaService : Service<UserMetaService>
{
    private const string AcceptTermOfUseKey = "AcceptTermOfUse";
    private const string DisableLoginGoogleKey = "DisableLoginGoogle";
    private const string UserMetaFile = "UserMeta";

	/// <summary>
	/// A user is new until a non-empty UniqueId has been stored, for example by SetUniqueId after
	/// registration.
	/// </summary>
	public bool IsNewUser()
	{
		return string.IsNullOrEmpty(GetUniqueId());
	}

    public long GetUserId()
    {
        UserMeta userMeta = GetUserMeta();

        return userMeta != null ? userMeta.UserId : 0;
    }

    /// <summary>
    /// Unlike GetUserId, this checks DBManager's init flag first and returns 0 before user data is
    /// ready, without touching the store or the file.
    /// </summary>
    public long GetUserIdSafely()
    {
        if (DBManager.Instance.InitUserDataSuccess)
        {
            UserMeta userMeta = GetUserMeta();
            if (userMeta != null)
                return userMeta.UserId;
        }
        return 0;
    }

    public string GetUniqueId()
    {
		UserMeta userMeta = GetUserMeta();

		return userMeta != null ? userMeta.UniqueId : string.Empty;
    }

	public void SetUniqueId(long userId, string uniqueId, Action onSuccess = null)
	{
		UpdateUserMeta(delegate(UserMeta userMeta) {
			userMeta.UserId = userId;
			userMeta.UniqueId = uniqueId;
		}, onSuccess);
	}

    /// <summary>
    /// A record restored from the file is put back in the store, so later calls find it there. File
    /// errors in the resave branch are swallowed.
    /// </summary>
    public UserMeta GetUserMeta()
    {
        UserMeta userMeta = DataService<long, UserData>.Instance.GetOne<UserMeta>();
        if (userMeta == null)
        {
            userMeta = GetUserMetaFromFile();
            if (userMeta != null)
                DataService<long, UserData>.Instance.Put<UserMeta>(userMeta, null);

        }
        else
        {
            // lưu lại, trường hợp mất file này thì lưu lại.
            try
            {
                string userMetaFileName = GetUserMetaFile();
                if (!File.Exists(userMetaFileName))
                {
                    SaveUserMetaToFile(userMeta);
                }
            }
            catch
            {

            }
        }

        return userMeta;
    }

    /// <summary>
    /// A missing record is created with Id -1. The file is written before the store Put, and
    /// onSuccess is passed to that Put.
    /// </summary>
    public void UpdateUserMeta(Action<UserMeta> onUpdate, Action onSuccess = null)
    {
        UserMeta userMeta = GetUserMeta();
        if (userMeta == null)
        {
            userMeta = new UserMeta();
            userMeta.Id = -1;
        }

        ActionUtil.Execute(onUpdate, userMeta);
        SaveUserMetaToFile(userMeta);
        DataService<long, UserData>.Instance.Put<UserMeta>(userMeta, onSuccess);
    }

    /// <summary>
    /// Only changes the passed object; the caller must persist it, for example through
    /// UpdateUserMeta.
    /// </summary>
    public void OnNewDay(UserMeta userMeta)
    {
        userMeta.ShowGuildNewbieCount = 0;
    }

    public void SetDataVersion(long version, Action onSuccess)
    {
        UpdateUserMeta(delegate(UserMeta userMeta)
        {
            userMeta.DataVersion = version;
        }, onSuccess);
    }

    public long GetDataVersion()
    {
        UserMeta userMeta = GetUserMeta();

        return userMeta != null ? userMeta.DataVersion : 0;
    }

	public void SetResourceVersion(long version, Action onSuccess)
	{
		UpdateUserMeta(delegate(UserMeta userMeta)
		{
			userMeta.ResourceVersion = version;
		}, onSuccess);
	}

	public long GetResourceVersion()
	{
        UserMeta userMeta = GetUserMeta();

		return userMeta != null ? userMeta.ResourceVersion : 0;
	}

    public int GetShowGuildNewbieCount()
    {
        UserMeta userMeta = GetUserMeta();

        return userMeta != null ? userMeta.ShowGuildNewbieCount : 0;
    }


    //------------Login------------
    public void Login(string googleToken, Action<string, string> onSuccess, Action<StatusCode> onError)
    {
        // Registration path: with no stored UniqueId, the Google token is sent with an empty
        // nickname.
        if (IsNewUser())
        {
            UserRegisterRequest request = new UserRegisterRequest();
            request.NickName = string.Empty;
            request.GoogleIdToken = googleToken;
            request.Request<UserRegisterResponse>(delegate(UserRegisterResponse response)
            {
                // Set before any chained step, so the flag is stored whatever happens in
                // authentication afterward.
                DisableLoginGoogle = true;

                // Ids are stored first so the next launch takes the login path. Authentication and
                // onSuccess run only inside SetUniqueId's continuation.
                SetUniqueId(response.UserId, response.UniqueId, delegate()
                {
                    SendAuthentication(response.Token, delegate()
					{
                        onSuccess(response.Nickname, response.Email);
					});
                });
                // These analytics calls run right after the register response, without waiting for
                // storage or authentication.
                GoogleAnalyticHelper.Instance.LogSignUp();
                // All the events to be sent to Google Analytics only after user registration.
                GoogleAnalyticHelper.Instance.LogLogIn(1);
                string deviceId = Service<DeviceService>.Instance.DeviceUniqueId;
				GAAddCustomDimention(response.UserId.ToString(), deviceId);

                AppsFlyerTracking.AppsFlyerTrackEventWithUserId("Register", response.UserId.ToString());
                AppsFlyerTracking.AppsFlyerSetCustomerUserId(response.UserId.ToString());
            }, onError);
        }
        else
        {
            // The returning-user path sends the stored UserId and UniqueId pair.
            UserLoginRequest request = new UserLoginRequest();
            request.UserId = GetUserId();
            request.UniqueId = GetUniqueId();

            request.Request<UserLoginResponse>(delegate(UserLoginResponse response)
            {
                DisableLoginGoogle = true;

                SendAuthentication(response.Token, delegate()
				{
					string userId = response.UserId.ToString();
					string deviceId = Service<DeviceService>.Instance.DeviceUniqueId;
					GAAddCustomDimention(userId, deviceId);

                    AppsFlyerTracking.AppsFlyerSetCustomerUserId(response.UserId.ToString());

					// onSuccess gets an empty nickname and email here; only the registration path
					// passes them.
					onSuccess(string.Empty, string.Empty);

					// TotalLogin is incremented first and then logged plus one. For example, a
					// stored 4 becomes 5 and 6 is logged.
					if(Service<UserInfoService>.Instance.UserInfo!=null)
					{
						Service<UserInfoService>.Instance.IncreaseTotalLogin();
						GoogleAnalyticHelper.Instance.LogLogIn(Service<UserInfoService>.Instance.UserInfo.TotalLogin+1);
					}
				});
            }, onError);
        }
    }

	private void GAAddCustomDimention(string userId, string deviceId)
	{
		GoogleAnalyticHelper.Instance.AddUserId(userId);
		GoogleAnalyticHelper.Instance.AddCustomDimension(GADefine.CustomDimemsions.UserId, userId);
		GoogleAnalyticHelper.Instance.AddCustomDimension(GADefine.CustomDimemsions.DeviceId, deviceId);
	}

    /// <summary>
    /// The header token is updated before AuthRequest is built, so the header already holds the new
    /// token when the request is sent. onSuccess may be null.
    /// </summary>
    private void SendAuthentication(string token, Action onSuccess)
    {
        HeaderHelper.OnUpdateToken(token);
        AuthRequest request = new AuthRequest();
        request.Request(token, ()=> {if(onSuccess!=null) onSuccess();});
    }

    /// <summary>
    /// Persisted through PlayerPrefsX on every set and read back on every get, so the service
    /// caches no value. DisableLoginGoogle works the same way.
    /// </summary>
    public bool AcceptTermOfUse
    {
        set
        {
            PlayerPrefsX.SetBool(AcceptTermOfUseKey, value);
        }
        get
        {
            return PlayerPrefsX.GetBool(AcceptTermOfUseKey);
        }
    }

    public bool DisableLoginGoogle
    {
        set
        {
            PlayerPrefsX.SetBool(DisableLoginGoogleKey, value);
        }
        get
        {
            return PlayerPrefsX.GetBool(DisableLoginGoogleKey);
        }
    }

    /// <summary>
    /// On success, GMAIL is added as a login method in the header helper and a result message is
    /// shown. The nickname line appears only when the response nickname is non-empty, and onSuccess
    /// is handed to ShowMessage.
    /// </summary>
    public void LinkGmail(string token, Action onSuccess, Action<StatusCode> onError = null)
    {
        var request = new AddGmailRequest();
        request.GoogleToken = token;
        request.Request<AddGmailResponse>(response =>
            {
                HeaderHelper.AddLoginMethod(LoginMethod.GMAIL);

                var userid = Formatter.FormatUserId(response.UserId);
                var message = string.IsNullOrEmpty(response.Nickname) ? 
                    string.Format("プレイデータの連携が完了しました。\n<color=#FF0000FF>ユーザーID：</color>\n{0}\n<color=#FF0000FF>Google アカウント：</color>\n{1}", userid, response.Email) :
                    string.Format("プレイデータの連携が完了しました。\n<color=#FF0000FF>ユーザー名：</color>\n{0}\n<color=#FF0000FF>ユーザーID：</color>\n{1}\n<color=#FF0000FF>Google アカウント：</color>\n{2}", response.Nickname, userid, response.Email);
                    
                RequestHelper.ShowMessage(message, TextAlign.Left, onSuccess);
            }, onError);
    }

    #region Save file method

    /// <summary>
    /// Returns null when the file is missing, empty, undecodable or parses to no keys, and any
    /// exception is swallowed into the same null. Decryption is skipped when the key is empty, so
    /// the data is then parsed as plain JSON.
    /// </summary>
    private UserMeta GetUserMetaFromFile()
    {
        string userMetaFileName = GetUserMetaFile();
        try
        {
            if (File.Exists(userMetaFileName))
            {
                var data = File.ReadAllText(userMetaFileName);
                if (!string.IsNullOrEmpty(data))
                {
                    string key = SecurityService.KEY;
                    if (!string.IsNullOrEmpty(key))
                    {
                        data = AES.doDecryptAES(data, key);
                    }
                    var kv = Json.Deserialize(data) as Dictionary<string, object>;
                    if (kv != null && kv.Count > 0)
                    {
                        UserMeta userMeta = new UserMeta();
                        userMeta.ParseDict(kv);
                        return userMeta;
                    }
                }
            }
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Serializes the record's dictionary and encrypts it under the same key rule as the reader, so
    /// the two stay symmetric. Write failures are ignored.
    /// </summary>
    private void SaveUserMetaToFile(UserMeta userMeta)
    {
        string userMetaFileName = GetUserMetaFile();
        try
        {

            var data = Json.Serialize(userMeta.GetDict());
            string key = SecurityService.KEY;
            if (!string.IsNullOrEmpty(key))
            {
                data = AES.doEncryptAES(data, key);
            }
            File.WriteAllText(userMetaFileName, data);
        }
        catch
        {
        }
    }

    /// <summary>
    /// The path is the persistent data path, then a db folder, then UserMeta. This method does not
    /// create the folder.
    /// </summary>
    public string GetUserMetaFile()
    {
        string dbFolder = Path.Combine(PathHelper.PersistentDataPath, "db");
        return Path.Combine(dbFolder, UserMetaFile);
    }

    #endregion
}
