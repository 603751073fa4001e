/*
 * Base for parsed server replies. ParseJson deserializes inside ThreadHelper.RunInSession, and in
 * its completion callback reads status and message from the envelope, applies the userContext
 * cache changes, records how the user's money moved, and passes the body to the subclass's
 * ParseData. Money is snapshotted before userContext is applied, so the delta covers only this
 * reply. Subclasses read the typed records inserted by this reply through GetPutData.
 */
using System;
using System.Collections.Generic;

public abstract class ApiResponse
{
	private const string InsertOrUpdateMap = "insertOrUpdateMap";

	private const string DeleteMap = "deleteMap";

	public int Status { get; private set; }

	public string Message { get; private set; }

	private UserMoney _userMoneyDelta = new UserMoney();

	/// <summary>
	/// Maps the runtime type of cached records to the objects PutCache returned for this reply. It
	/// is replaced wholesale each time an insertOrUpdateMap entry is processed.
	/// </summary>
	private Dictionary<Type, List<object>> _putData = new Dictionary<Type, List<object>>();

	public Dictionary<Type, List<object>> PutData
	{
		get { return _putData; }
	}

	public UserMoney UserMoneyDelta
	{
		get { return _userMoneyDelta; }
	}

	protected ApiResponse()
	{
	}

	public void ParseJson(string json, Action onSuccess, Action onError)
	{
		Dictionary<string, object> dict = null;
		ThreadHelper.RunInSession(delegate { dict = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>; }, delegate
		{
			if (dict != null)
			{
				bool next = false;
				try
				{
					Status = Parser.GetInt(dict, "status");
					Message = Parser.GetString(dict, "message");

					// The snapshot is a fresh UserMoney filled from the current money's dict form.
					// It is left unfilled when user data is not yet initialized.
					UserMoney oldMoney = new UserMoney();
					UserMoney userMoney = GetUserMoney();
					if (userMoney != null)
					{
						oldMoney.ParseDict(userMoney.GetDict());
					}

					Dictionary<string, object> userContext = Parser.GetDict(dict, "userContext");
					if (userContext != null)
					{
						ProcessUserContext(userContext);
					}

					GetUserMoneyDelta(oldMoney);

					Dictionary<string, object> data = Parser.GetDict(dict, "body");
					if (data != null)
					{
						ParseData(data);
					}

					next = true;
				}
				catch (Exception)
				{
					ActionUtil.Execute(onError);
				}

				// onSuccess runs outside the try, so an exception thrown by the caller's own
				// handler is not turned into an onError call.
				if (next)
				{
					ActionUtil.Execute(onSuccess);
				}
			}
			else
			{
				ActionUtil.Execute(onError);
			}
		}, delegate { ActionUtil.Execute(onError); });
	}

	public abstract void ParseData(Dictionary<string, object> data);

	private UserMoney GetUserMoney()
	{
		// Returns null until DBManager reports that user data is initialized, which makes both the
		// snapshot and the delta calculation skip.
		return Singleton<DBManager>.Instance.InitUserDataSuccess ? Service<UserMoneyService>.Instance.GetUserMoney() : null;
	}

	public bool IsSuccess()
	{
		return Status == 200;
	}

	public bool IsUnexpectedException()
	{
		return Status == 500;
	}

	public bool IsMaintenance()
	{
		return Status == 503;
	}

	public bool IsBanAccount()
	{
		return Status == 423;
	}

	public bool IsForceUpdate()
	{
		return Status == 426;
	}

	/// <summary>
	/// insertOrUpdateMap maps a type name to records keyed by numeric id. Each record is put into
	/// the cache, and the returned objects are grouped by runtime type. deleteMap maps a type name
	/// to a list of ids to remove from the cache. In both maps, ids that do not parse as long are
	/// skipped.
	/// </summary>
	private void ProcessUserContext(Dictionary<string, object> userContext)
	{
		foreach (KeyValuePair<string, object> pair in userContext)
		{
			if (pair.Key == InsertOrUpdateMap)
			{
				// The casts assume the expected JSON shapes. A mismatch throws, and ParseJson
				// catches it and reports onError.
				Dictionary<string, object> map = (Dictionary<string, object>)pair.Value;
				_putData = new Dictionary<Type, List<object>>();
				foreach (KeyValuePair<string, object> item in map)
				{
					string type = item.Key;
					Dictionary<string, object> dataMap = (Dictionary<string, object>)item.Value;
					List<object> list = new List<object>();
					foreach (KeyValuePair<string, object> data in dataMap)
					{
						long key;
						if (long.TryParse(data.Key, out key))
						{
							Dictionary<string, object> userData = (Dictionary<string, object>)data.Value;
							object putCache = DataService<long, UserData>.Instance.PutCache(type, key, userData);
							list.Add(putCache);
						}
					}

					// The group is keyed by the first element's type. A type with no parseable
					// ids, or whose first cached object is null, is left out of PutData.
					if (list.Count > 0 && list[0] != null)
					{
						Type dataType = list[0].GetType();
						_putData[dataType] = list;
					}
				}
			}
			else if (pair.Key == DeleteMap)
			{
				Dictionary<string, object> map = (Dictionary<string, object>)pair.Value;
				foreach (KeyValuePair<string, object> item in map)
				{
					string type = item.Key;
					List<object> list = (List<object>)item.Value;
					foreach (object data in list)
					{
						if (data == null)
						{
							continue;
						}

						long key;
						if (long.TryParse(data.ToString(), out key))
						{
							DataService<long, UserData>.Instance.DeleteCache(type, key);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns an empty list when nothing of exactly type T was put by this reply. Elements are
	/// cast to T, so a stored object of another type throws.
	/// </summary>
	protected List<T> GetPutData<T>()
	{
		List<T> list = new List<T>();
		Type type = typeof(T);
		if (PutData != null && PutData.ContainsKey(type))
		{
			List<object> datas = PutData[type];
			foreach (object data in datas)
			{
				list.Add((T)(data));
			}
		}

		return list;
	}

	/// <summary>
	/// Each field is the current amount minus the snapshot. For example, Gold 500 before and 650
	/// after gives a delta of 150. When no user money is available, the existing delta is kept.
	/// </summary>
	public void GetUserMoneyDelta(UserMoney old)
	{
		UserMoney userMoney = GetUserMoney();
		if (userMoney != null)
		{
			_userMoneyDelta = new UserMoney
			{
				Gold = userMoney.Gold - old.Gold,
				FreeRuby = userMoney.FreeRuby - old.FreeRuby,
				BoughtRuby = userMoney.BoughtRuby - old.BoughtRuby,
				Topaz = userMoney.Topaz - old.Topaz,
				Honor = userMoney.Honor - old.Honor,
				CastleRushPoint = userMoney.CastleRushPoint - old.CastleRushPoint
			};
		}
	}
}
