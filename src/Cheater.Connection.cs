using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataService.Internal;
using UnityEngine;

/// <summary>
/// The cheat panel's access to the local data stores: rows of the master and user stores shown by
/// table name, the raw user store for the table tools, and clearing both stores.
/// </summary>
public partial class Cheater
{
	static IDataConnection<string> _connection;

	/// <summary>
	/// The user store file, opened with the store's key on first use and opened again after
	/// CloseDB.
	/// </summary>
	static IDataConnection<string> connection {
		get {
			if (_connection == null) {
				_connection = new DataConnection<string> ();
				_connection.Init (DBManager.GetPathUserDb ());
				_connection.Key (SecurityService.KEY);
			}
			_connection.Open ();
			return _connection;
		}
	}

	/// <summary>
	/// The master row of that id in the table of that model name (any case) as JSON; empty when
	/// the table or the row is not found.
	/// </summary>
	public string GetMasterData (string tableName, string id)
	{
		var service = DataService<long, MasterData>.Instance;
		Type type = FindModel (service.GetListModel (), tableName);
		long key;
		if (type == null || !long.TryParse (id, out key)) {
			return string.Empty;
		}
		MethodInfo get = typeof(DataService<long, MasterData>).GetMethods ()
			.First (m => m.Name == "Get" && m.IsGenericMethodDefinition && m.GetParameters ().Length == 1);
		var model = get.MakeGenericMethod (type).Invoke (service, new object[] { key }) as BaseModel;
		return model != null ? MiniJSON.Json.Serialize (model.GetDict ()) : string.Empty;
	}

	/// <summary>
	/// Every cached user row of the table of that model name (any case), as JSON by id.
	/// </summary>
	public Dictionary<string, string> GetAllUserData (string tableName)
	{
		var all = new Dictionary<string, string> ();
		var service = DataService<long, UserData>.Instance;
		Type type = FindModel (service.GetListModel (), tableName);
		if (type == null) {
			return all;
		}
		foreach (Model<long> model in service.GetAll (type.Name).OfType<Model<long>> ()) {
			all [model.Id.ToString ()] = MiniJSON.Json.Serialize (model.GetDict ());
		}
		return all;
	}

	static Type FindModel (List<Type> models, string tableName)
	{
		return models.FirstOrDefault (t => string.Equals (t.Name, tableName, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Closes both stores, deletes their files and quits once the message is acknowledged, as
	/// ResetUserData does for the user store.
	/// </summary>
	public void ClearDbs ()
	{
		DataService<long, UserData>.Instance.CloseConnection (() => {
			DataService<long, MasterData>.Instance.CloseConnection (() => {
				CloseDB ();
				if (Directory.Exists (DBManager.GetPathDb ())) {
					Directory.Delete (DBManager.GetPathDb (), true);
				}
				RequestHelper.ShowMessage ("Success", Application.Quit);
			});
		});
	}
}
