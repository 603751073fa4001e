/*
 * Keeps registered model types in a memory cache and a database connection in step, doing most
 * database work as queued DataActions run by one background worker. Public calls build an action,
 * often change the cache at once, and queue it; StartProcessQueueIfNeed starts ProcessQueue when
 * no worker runs, and each action's OnSuccess hands back data and fires events through _notifier.
 * Models must be registered with RegistModel before Init, because table creation and cache loading
 * walk _models. Cache, tables and event keys all meet on the model's class name (Type.Name).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

public partial class DataService<TKey, TClass> : IDataService<TKey> where TClass : IDataService<TKey>, new()
{
	/// <summary>
	/// Made on first use of Instance; there is one per closed generic DataService type, since
	/// static fields exist once per set of type arguments.
	/// </summary>
	private static IDataService<TKey> _instance;

	/// <summary>
	/// True while a ProcessQueue worker runs; read and written only under _locker.
	/// </summary>
	private bool _processing;
	private int _transactionLevel;
	private readonly object _locker;
	private readonly EventNotifier _notifier;
	/// <summary>
	/// Keyed by Type.Name, so a second registration with the same class name replaces the first.
	/// </summary>
	private readonly Dictionary<string, ModelInfo<TKey>> _models;

	public static IDataService<TKey> Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new TClass();
			}

			return _instance;
		}
	}

	/// <summary>
	/// UserModel subclasses stay in memory only, with no table made or read; other models get
	/// DataCacheType.All, which is cached and also loaded from the database by InitCacheInternal.
	/// </summary>
	public void RegistModel<T>() where T : Model<TKey>
	{
		if (typeof(T).IsSubclassOf(typeof(UserModel)))
		{
			RegistModel<T>(DataCacheType.MemCache);
		}
		else
		{
			RegistModel<T>(DataCacheType.All);
		}
	}

	public void RegistModel<T>(DataCacheType cacheType) where T : Model<TKey>
	{
		var type = typeof(T);
		_models[type.Name] = new ModelInfo<TKey>
		{
			ModelType = type,
			CacheType = cacheType
		};
	}

	/// <summary>
	/// Prepares and keys the connection on the calling thread, then queues Init; InitCache is
	/// queued only from Init's success callback, so tables exist before the cache is filled and
	/// onSuccess runs after both.
	/// </summary>
	public void Init(string dbName, Action onSuccess)
	{
		MainThreadDispatcher.Initialize();
		var dbpath = System.IO.Path.Combine(Application.persistentDataPath, dbName);
		_connection.Init(dbpath);
		_connection.Key(SecurityService.KEY);

		var dataAction = new DataAction<TKey>
		{
			ActionType = DataActionType.Init,
			OnSuccess = () =>
			{
				InitCache(onSuccess);
			}
		};

		Enqueue(dataAction);
	}

	public void InitCache(Action onSuccess)
	{
		var dataAction = new DataAction<TKey>
		{
			ActionType = DataActionType.InitCache,
			OnSuccess = onSuccess
		};

		Enqueue(dataAction);
	}

	private void InitInternal()
	{
		OpenConnectionInternal();
		_connection.BeginTransaction();

		foreach (var keyValuePair in _models)
		{
			var model = keyValuePair.Key;
			if (IsOnlyMemCache(model))
			{
				continue;
			}

			_connection.CreateTableIfNotExist(model);
		}

		_connection.EndTransaction();
	}

	private void InitCacheInternal()
	{
		// The load runs in one transaction; only DataCacheType.All caches are cleared and
		// refilled, MemCache models keep what they hold.
		_connection.BeginTransaction();
		foreach (var keyValuePair in _models)
		{
			var model = keyValuePair.Key;
			var modelInfo = keyValuePair.Value;

			var timer = Timer.New();
			if (modelInfo.CacheType == DataCacheType.All)
			{
				modelInfo.Cache.Clear();
				foreach(var valuePair in _connection.GetAll(model))
				{
					// Each stored string becomes an object of the registered type, cached under
					// its stored key.
					var obj = CreateObject(modelInfo.ModelType, valuePair.Value);
					modelInfo.Cache[valuePair.Key] = obj;
				}
			}

			if (model == "MasterStoryScene")
			{
				ThreadHelper.RunOnMainThread(() => { SimpleLog.Log("MasterStoryScene: " + timer.ElapsedSeconds()); });
			}
		}
		
		_connection.EndTransaction();
	}

	private void OpenConnectionInternal()
	{
		if (_connection != null)
		{
			_connection.Open();
		}
	}

	public void OpenConnection(Action onSuccess)
	{
		var dataAction = new DataAction<TKey>
		{
			ActionType = DataActionType.OpenConnection,
			OnSuccess = onSuccess
		};
		
		Enqueue(dataAction);
	}

	/// <summary>
	/// While actions are pending or running, closing is queued behind them so they finish on an
	/// open connection; when idle it closes at once and onSuccess runs on the calling thread.
	/// </summary>
	public void CloseConnection(Action onSuccess)
	{
		if (IsProcessingQueue())
		{
			var dataAction = new DataAction<TKey>
			{
				ActionType = DataActionType.CloseConnection,
				OnSuccess = onSuccess
			};
			
			Enqueue(dataAction);
		}
		else
		{
			CloseConnectionInternal();
			ActionUtil.Execute(onSuccess);
		}
	}

	private void CloseConnectionInternal()
	{
		if (_connection != null)
		{
			_connection.Close();
		}
	}

	public void Put<T>(T obj, Action onSuccess) where T : Model<TKey>
	{
		var dataAction = new DataAction<TKey>
		{
			Type = typeof (T),
			Id = obj.Id,
			ActionType = DataActionType.Put,
			Data = obj,
		};

		// The cache changes before the write is queued, so memory reads such as Get<T>(id) see the
		// new value at once while the database write happens later.
		UpdateCache(obj);

		dataAction.OnSuccess = () => { OnPutSuccess(dataAction, onSuccess); };

		Enqueue(dataAction);
	}

	private void UpdateCache(Model<TKey> obj)
	{
		var model = obj.GetType().Name;
		// The lookup uses obj's runtime type, not T, and throws KeyNotFoundException if that type
		// was never registered.
		var modelInfo = _models[model];
		if (IsCache(modelInfo))
		{
			var cache = (Model<TKey>)GetCache(model, obj.Id);
			// An object already cached under this Id is updated in place through ParseDict, so
			// references held elsewhere see the change; otherwise obj itself becomes the cached
			// entry.
			if (cache != null)
			{
				cache.ParseDict(obj.GetDict());
			}
			else
			{
				modelInfo.Cache[obj.Id] = obj;
			}
		}
	}

	/// <summary>
	/// onSuccess runs before any event fires; IsPutNew was set by PutString when the row had to be
	/// inserted.
	/// </summary>
	private void OnPutSuccess(DataAction<TKey> dataAction, Action onSuccess)
	{
		var model = dataAction.Type.Name;

		ActionUtil.Execute(onSuccess);

		NotifyPut(model, dataAction.Type, dataAction.Id, dataAction.Data, dataAction.IsPutNew);
	}

	/// <summary>
	/// For model Hero and id 5 the keys fire in this order: Hero_Add (only when new), Hero_Change,
	/// Hero_Change_5, then ChangeAll, which carries a DataChangeInfo instead of the object.
	/// </summary>
	private void NotifyPut(string model, System.Type type, TKey id, object obj, bool isNew)
	{
		if (isNew)
		{
			string kAdd = GetKeyAdd(model);
			_notifier.Notify(kAdd, obj);
		}

		// 1.Notify data change
		string key = GetKeyChange(model);
		_notifier.Notify(key, obj);

		// 2.Notify data change with Id
		string key2 = GetKeyChange(model, id);
		_notifier.Notify(key2, obj);

		// 3. Notify all data change
		var dataChangeInfo = new DataChangeInfo<TKey>
		{
			ChangeType = isNew ? DataChangeType.Add : DataChangeType.Update,
			Id = id,
			ModelType = type,
			Obj = (Model<TKey>)obj
		};

		_notifier.Notify(GetKeyChangeAll(), dataChangeInfo);
	}

	/// <summary>
	/// A cache hit calls onSuccess at once on the calling thread; a miss queues a Get, which reads
	/// the database only for models that are not memory-only.
	/// </summary>
	public void Get<T>(TKey id, Action<T> onSuccess) where T : Model<TKey>
	{
		var model = typeof (T).Name;
		var cache = GetCache(model, id);
		if (cache != null)
		{
			onSuccess((T) cache);
			return;
		}

		var dataAction = new DataAction<TKey>
		{
			Type = typeof (T),
			Id = id,
			ActionType = DataActionType.Get,
		};

		dataAction.OnSuccess = () =>
		{
			var obj = (T) dataAction.Data;
			onSuccess(obj);
		};

		Enqueue(dataAction);
	}

	/// <summary>
	/// GetOne&lt;T&gt;() logs an error and returns null for uncached models, so those fall through
	/// to a queued GetOne read.
	/// </summary>
	public void GetOne<T>(Action<T> onSuccess) where T : Model<TKey>
	{
		var cache = GetOne<T>();
		if (cache != null)
		{
			onSuccess(cache);
			return;
		}

		var dataAction = new DataAction<TKey>
		{
			Type = typeof(T),
			ActionType = DataActionType.GetOne,
		};

		dataAction.OnSuccess = () =>
		{
			var obj = (T) dataAction.Data;
			onSuccess(obj);
		};

		Enqueue(dataAction);
	}

	public void GetAll<T>(Action<List<T>> onSuccess) where T : Model<TKey>
	{
		var dataAction = new DataAction<TKey>
		{
			Type = typeof (T),
			ActionType = DataActionType.GetAll,
		};

		dataAction.OnSuccess = () =>
		{
			// If the model is memory-only, Data is never set, so the memory cache is read instead.
			var objs = dataAction.Data as List<object> ?? GetAll(typeof(T).Name);
			var output = new List<T>();
			foreach (var obj in objs)
			{
				output.Add((T) obj);
			}

			onSuccess(output);

		};

		Enqueue(dataAction);
	}

	public void GetAll(System.Type model, Action<List<object>> onSuccess)
	{
		var dataAction = new DataAction<TKey>
		{
			Type = model,
			ActionType = DataActionType.GetAll,
		};

		dataAction.OnSuccess = () =>
		{
			// Same as GetAll<T>, but for a runtime type; the memory fallback looks the model up by
			// model.Name.
			var objs = dataAction.Data as List<object> ?? GetAll(model.Name);
			var output = new List<object>();
			foreach (var obj in objs)
			{
				output.Add(obj);
			}

			onSuccess(output);
		};

		Enqueue(dataAction);
	}

	public void Delete<T>(TKey id, Action onSuccess) where T : Model<TKey>
	{
		var dataAction = new DataAction<TKey>
		{
			Type = typeof (T),
			Id = id,
			ActionType = DataActionType.Delete,
		};

		// The cached entry is removed before the database delete is queued.
		DeleteCache(dataAction);

		dataAction.OnSuccess = () => { OnDeleteSuccess(dataAction, onSuccess); };

		Enqueue(dataAction);
	}

	private void DeleteCache(DataAction<TKey> dataAction)
	{
		var model = dataAction.Type.Name;
		var id = dataAction.Id;

		var modelInfo = _models[model];
		if (IsCache(modelInfo))
		{
			modelInfo.Cache.Remove(id);
		}
	}

	/// <summary>
	/// Any other DataCacheType value means the model has no memory copy.
	/// </summary>
	private bool IsCache(ModelInfo<TKey> modelInfo)
	{
		return modelInfo.CacheType == DataCacheType.All ||
		modelInfo.CacheType == DataCacheType.MemCache;
	}

	private void OnDeleteSuccess(DataAction<TKey> dataAction, Action onSuccess)
	{
		ActionUtil.Execute(onSuccess);

		NotifyDelete(dataAction.Type.Name, dataAction.Type, dataAction.Id);
	}

	private void NotifyDelete(string model, System.Type type, TKey id)
	{
		// 1.Notify data delete
		string keyDel = GetKeyDelete(model);
		_notifier.Notify(keyDel, id);


		// 2.Notify data change
		string key = GetKeyChange(model);
		_notifier.Notify(key, null);
		
		// 3.Notify data change with Id
		string key2 = GetKeyChange(model, id);
		_notifier.Notify(key2, null);

		// 4. Notify all data change
		var dataChangeInfo = new DataChangeInfo<TKey>
		{
			ChangeType = DataChangeType.Delete,
			Id = id,
			ModelType = type,
			Obj = null
		};

		_notifier.Notify(GetKeyChangeAll(), dataChangeInfo);
	}

	private string GetKeyAdd(string model)
	{
		return model + "_Add";
	}

	private string GetKeyChange(string model)
	{
		return model + "_Change";
	}

	private string GetKeyChange(string model, TKey id)
	{
		return model + "_Change_"+id;
	}

	private string GetKeyDelete(string model)
	{
		return model + "_Delete";
	}

	private string GetKeyError()
	{
		return "Error";
	}

	/// <summary>
	/// Counts cached objects only; a model without a cache logs an error and returns 0 instead of
	/// querying the database.
	/// </summary>
	public int Count(Type modelType)
	{
		string model = modelType.Name;
		var modelInfo = _models[model];
		if (IsCache(modelInfo))
		{
			return modelInfo.Cache.Count;	
		}
		
		Debug.LogError(string.Format("Model {0} does not setting cache", model));
		return 0;
	}

	public EventListener OnDataAdd<T>(Action<T> onAdd, MonoBehaviour eventHolder) where T : Model<TKey>
	{
		string model = typeof (T).Name;
		string kAdd = GetKeyAdd(model);
		// The returned listener can be passed to RemoveListener; with an eventHolder it is also
		// removed when that MonoBehaviour is destroyed.
		var listener = _notifier.Listen(kAdd, onAdd);
		if (eventHolder != null)
		{
			// Remove listener when event holder is destroyed
			eventHolder.QueueOnDestroy(() => { _notifier.Remove(listener); });
		}

		return listener;
	}

	public EventListener OnDataChange<T>(TKey id, Action<T> onChange, MonoBehaviour eventHolder) where T : Model<TKey>
	{
		string model = typeof (T).Name;
		string key = GetKeyChange(model, id);
		var listener = _notifier.Listen(key, onChange);
		if (eventHolder != null)
		{
			// Remove listener when event holder is destroyed
			eventHolder.QueueOnDestroy(() => { _notifier.Remove(listener); });
		}


		// After listening, the current value is fetched and passed to onChange once, so the caller
		// gets a first value without waiting for a change.
		Get<T>(id, onChange);

		return listener;
	}

	public EventListener OnDataChange<T>(Action<T> onChange, MonoBehaviour eventHolder = null) where T : Model<TKey>
	{
		string model = typeof (T).Name;
		string key = GetKeyChange(model);
		var listener = _notifier.Listen(key, onChange);
		if (eventHolder != null)
		{
			// Remove listener when event holder is destroyed
			eventHolder.QueueOnDestroy(() => { _notifier.Remove(listener); });
		}

		return listener;
	}

	public EventListener OnDataDelete<T>(Action<TKey> onDelete, MonoBehaviour eventHolder) where T : Model<TKey>
	{
		string model = typeof (T).Name;
		string key = GetKeyDelete(model);
		var listener = _notifier.Listen(key, onDelete);
		if (eventHolder != null)
		{
			// Remove listener when event holder is destroyed
			eventHolder.QueueOnDestroy(() => { _notifier.Remove(listener); });
		}

		return listener;
	}

	private void Enqueue(DataAction<TKey> dataAction)
	{
		_queue.Enqueue(dataAction);

		StartProcessQueueIfNeed();
	}

	private void StartProcessQueueIfNeed()
	{
		// Checking and setting _processing together under the lock keeps at most one worker
		// running; ThreadHelper.Run starts it on another thread.
		lock (_locker)
		{
			if (_queue.Count > 0 && !_processing)
			{
				_processing = true;
				ThreadHelper.Run(ProcessQueue);
			}
		}
	}

	private void ProcessQueue()
	{
		while (true)
		{
			DataAction<TKey> item = null;

			if(_queue.Count > 0)
			{
				item = _queue.Dequeue();
			}

			if (item != null)
			{
				try
				{
					ProcessItem(item);
				}
				catch (Exception e)
				{
					ThreadHelper.RunOnMainThread(() =>
					{
						var errorInfo = new ErrorInfo<TKey>
						{
							DataAction = item,
							Exception = e
						};

						Debug.LogError("ActionType: " + errorInfo.DataAction.ActionType);
						Debug.LogError("Type: " + errorInfo.DataAction.Type);
						Debug.LogError("Model: " + errorInfo.DataAction.Model);
						Debug.LogError("Id: " + errorInfo.DataAction.Id);
						Debug.LogError("Data: " + errorInfo.DataAction.Data);
						Debug.LogError("Exception: " + errorInfo.Exception);

						_notifier.Notify(GetKeyError(), errorInfo);
					});
				}
			}
			else
			{
				lock (_locker)
				{
					_processing = false;
				}
				break;
			}
		}
		// An action queued after the empty check but before _processing was cleared saw a busy
		// worker and started none; this second check picks it up instead of leaving it until the
		// next Enqueue.
		StartProcessQueueIfNeed();
	}

	private bool IsOnlyMemCache(string model)
	{
		var modelInfo = _models[model];
		return modelInfo.CacheType == DataCacheType.MemCache;
	}

	/// <summary>
	/// With no namespace only the class name is used; Type.GetType then searches the calling
	/// assembly and the core library, returning null if nothing matches.
	/// </summary>
	private System.Type GetType(string nameSpace, string className)
    {
        string name = string.IsNullOrEmpty(nameSpace) ? className : (nameSpace + "." + className);
        return System.Type.GetType(name);
    }

	/// <summary>
	/// Only the insert path sets IsPutNew, which decides whether an Add event fires.
	/// </summary>
	private void PutString(DataAction<TKey> dataAction, string table, TKey id, string value)
	{
		value = FormatString(value);

		// put by query
		if (_connection.IsExist(table, id))
		{
			_connection.Update(table, id, value);
		}
		else
		{
			_connection.Insert(table, id, value);
			dataAction.IsPutNew = true;
		}
	}

	/// <summary>
	/// Doubles single quotes as SQL string literals require, so it's becomes it''s; null and empty
	/// both give an empty string.
	/// </summary>
	private string FormatString(string input)
	{
		if (!string.IsNullOrEmpty(input))
		{
			return input.Replace("'", "''");
		}
		else
		{
			return string.Empty;
		}
	}

	private void Get(DataAction<TKey> dataAction)
	{
		string model = dataAction.Type.Name;
		if (!IsOnlyMemCache(model))
		{
			string obj = _connection.Get(model, dataAction.Id);
			dataAction.Data = CreateObject(dataAction.Type, obj);
		}
	}

	private void GetOne(DataAction<TKey> dataAction)
	{
		string model = dataAction.Type.Name;
		if (!IsOnlyMemCache(model))
		{
			string obj = _connection.GetOne(model);
			dataAction.Data = CreateObject(dataAction.Type, obj);
		}
	}

	private void GetAll(DataAction<TKey> dataAction)
	{
		string model = dataAction.Type.Name;
		if (!IsOnlyMemCache(model))
		{
			// The stored keys are dropped; only the built objects go into Data.
			var all = _connection.GetAll(model);
			var list = new List<object>();
			foreach (var d in all)
			{
				list.Add(CreateObject(dataAction.Type, d.Value));
			}

			dataAction.Data = list;
		}
	}

	private void Delete(DataAction<TKey> dataAction)
	{
		var model = dataAction.Type.Name;
		if (!IsOnlyMemCache(model))
		{
			_connection.Delete(model, dataAction.Id);
		}
	}

	// Process data in memory
	public T Get<T>(TKey id) where T : Model<TKey>
	{
		var model = typeof (T).Name;
		var modelInfo = _models[model];
		if (IsCache(modelInfo))
		{
			return (T) GetCache(model, id);
		}

		Debug.LogError(string.Format("Model {0} does not setting cache", model));
		return null;
	}

	private object GetCache(string model, TKey id)
	{
		var modelInfo = _models[model];

		Model<TKey> obj;
		if(!modelInfo.Cache.TryGetValue(id, out obj))
		{
			return null;
		}

		return obj;
	}

	public T GetOne<T>() where T : Model<TKey>
	{
		string model = typeof (T).Name;
		var modelInfo = _models[model];
		if (IsCache(modelInfo))
		{
			var cache = modelInfo.Cache;
			if (cache.Count > 0)
			{
				// Returns whichever entry the dictionary enumerates first; an empty cache gives
				// null.
				return (T) cache.First().Value;
			}

			return null;
		}
		
		Debug.LogError(string.Format("Model {0} does not setting cache", model));
		return null;
	}

	/// <summary>
	/// Copies the cached objects into a new list; an uncached model logs an error and gives an
	/// empty list.
	/// </summary>
	public List<T> GetAll<T>() where T : Model<TKey>
	{
		var output = new List<T>();
		string model = typeof(T).Name;
		var modelInfo = _models[model];
		if (IsCache(modelInfo))
		{
			var cache = modelInfo.Cache;
			if (cache.Count > 0)
			{
				foreach (var d in cache)
				{
					output.Add((T)d.Value);
				}
			}
		}
		else
		{
			Debug.LogError(string.Format("Model {0} does not setting cache", model));
		}

		return output;
	}

	public List<object> GetAll(string model)
	{
		var output = new List<object>();
		var modelInfo = _models[model];
		if (IsCache(modelInfo))
		{
			var cache = modelInfo.Cache;
			if (cache.Count > 0)
			{
				foreach (var d in cache)
				{
					output.Add(d.Value);
				}
			}
		}
		else
		{
			Debug.LogError(string.Format("Model {0} does not setting cache", model));
		}

		return output;
	}

	/// <summary>
	/// Queued like any action, so the transaction covers the actions queued after it until
	/// EndTransaction is processed.
	/// </summary>
	public void BeginTransaction()
	{
		var dataAction = new DataAction<TKey>
		{
			ActionType = DataActionType.BeginTransaction,
		};
		
		Enqueue(dataAction);
	}

	public void EndTransaction(Action onSuccess = null)
	{
		var dataAction = new DataAction<TKey>
		{
			ActionType = DataActionType.EndTransaction,
			OnSuccess = onSuccess,
		};
		
		Enqueue(dataAction);
	}

	public EventListener OnError(Action<ErrorInfo<TKey>> onError, MonoBehaviour eventHolder)
	{
		string kError = GetKeyError();
		var listener = _notifier.Listen(kError, onError);

		if (eventHolder != null)
		{
			// Remove listener when event holder is destroyed
			eventHolder.QueueOnDestroy(() => { _notifier.Remove(listener); });
		}

		return listener;
	}

	public void RemoveListener(EventListener listener)
	{
		_notifier.Remove(listener);
	}

	/// <summary>
	/// Fires put events without writing; isNew is true when Get&lt;T&gt; finds nothing in memory,
	/// which also holds for a model without a cache.
	/// </summary>
	public void NotifyPut<T>(T obj) where T : Model<TKey>
    {
        var type = typeof(T);
        bool isNew = Get<T>(obj.Id) == null;
        NotifyPut(type.Name, type, obj.Id, obj, isNew);
    }

	public void PutList<T>(List<T> list, Action onSuccess) where T : Model<TKey>
	{
		// A null or empty list queues nothing and calls onSuccess right away; otherwise all items
		// go through one DataBatch.
		if (list != null && list.Count > 0)
		{
			var dataBatch = NewDataBatch();
			foreach (var item in list)
			{
				dataBatch.Put(item);
			}

			dataBatch.Execute(onSuccess);
		}
		else
		{
			ActionUtil.Execute(onSuccess);
		}
	}

	public void DeleteList<T>(List<TKey> listId, Action onSuccess) where T : Model<TKey>
	{
		if (listId != null && listId.Count > 0)
		{
			var dataBatch = NewDataBatch();
			foreach (var id in listId)
			{
				dataBatch.Delete<T>(id);
			}

			dataBatch.Execute(onSuccess);
		}
		else
		{
			ActionUtil.Execute(onSuccess);
		}
	}

	/// <summary>
	/// Wraps the batch's actions between BeginTransaction and EndTransaction actions; the cache
	/// changes for each Put and Delete up front, their callbacks get no onSuccess, and only the end
	/// action carries the caller's onSuccess.
	/// </summary>
	public void ExecuteDataBatch(DataBatch<TKey> dataBatch, Action onSuccess)
	{
		var beginAction = new DataAction<TKey>
		{
			ActionType = DataActionType.BeginTransaction,
		};

		_queue.Enqueue(beginAction);

		while (dataBatch.ActionQueue.Count > 0)
		{
			// Declared inside the loop, so each OnSuccess lambda captures its own action.
			var dataAction = dataBatch.ActionQueue.Dequeue();

			switch (dataAction.ActionType)
			{
				case DataActionType.Put:
					UpdateCache((Model<TKey>)dataAction.Data);
					dataAction.OnSuccess = () => { OnPutSuccess(dataAction, null); };
					break;

				case DataActionType.Delete:
					DeleteCache(dataAction);
					dataAction.OnSuccess = () => { OnDeleteSuccess(dataAction, null); };
					break;
			}

			_queue.Enqueue(dataAction);
		}

		var endAction = new DataAction<TKey>
		{
			ActionType = DataActionType.EndTransaction,
			OnSuccess = onSuccess
		};

		_queue.Enqueue(endAction);

		// Processing starts once, after the whole batch is queued.
		StartProcessQueueIfNeed();
	}

	public DataBatch<TKey> NewDataBatch()
	{
		return new DataBatch<TKey>(this);
	}

	public int Count<T>() where T : Model<TKey>
	{
		return Count(typeof (T));
	}

	public EventListener OnAllDataChange(Action<DataChangeInfo<TKey>> onChange, MonoBehaviour eventHolder)
	{
		string key = GetKeyChangeAll();

		var listener = _notifier.Listen(key, onChange);
		if (eventHolder != null)
		{
			// Remove listener when event holder is destroyed
			eventHolder.QueueOnDestroy(() => { _notifier.Remove(listener); });
		}

		return listener;
	}

	private string GetKeyChangeAll()
	{
		return "ChangeAll";
	}

	/// <summary>
	/// The dictionary is queued as Data; if the processed action's Data is not null, it is cached
	/// as is when no entry exists (Cache casts it to Model&lt;TKey&gt;), else dict is parsed into
	/// the cached object; onSuccess gets Data even when null.
	/// </summary>
	public void Put(string model, TKey id, Dictionary<string, object> dict, Action<object> onSuccess)
	{
		var dataAction = new DataAction<TKey>
		{
			Model = model,
			Id = id,
			ActionType = DataActionType.PutDict,
			Data = dict,
		};
		
		dataAction.OnSuccess = () =>
		{
			var data = dataAction.Data;
			if (data != null)
			{
				object obj = GetCache(model, id);
				bool isNew = obj == null;
				if (isNew)
				{
					Cache(model, id, data);
				}
				else
				{
					((BaseModel)obj).ParseDict(dict);
				}

				var modelType = data.GetType();
				ThreadHelper.RunOnMainThread(() =>
				{
					NotifyPut(model, modelType, id, data, isNew);
				});
			}
			
			ActionUtil.Execute(onSuccess, data);
		};
		
		Enqueue(dataAction);
	}
	
	/// <summary>
	/// Memory only: a class name that does not resolve returns null. A new instance is cached only
	/// if the model has a cache, but it is filled from dict, announced and returned either way.
	/// </summary>
	public object PutCache(string model, TKey id, Dictionary<string, object> dict)
	{
		var type = GetType(null, model);
		if (type != null)
		{
			object obj = GetCache(model, id);
			bool isNew = obj == null;
			if (isNew)
			{
				obj = Activator.CreateInstance(type);
				Cache(model, id, obj);
			}
			
			((BaseModel)obj).ParseDict(dict);
			
			ThreadHelper.RunOnMainThread(() =>
			{
				NotifyPut(model, type, id, obj, isNew);
			});
			
			return obj;
		}
		return null;
	}
	
	/// <summary>
	/// Removes cached objects whose Id is not in ids; a cache of 1, 2, 3 with ids {1, 3} loses 2.
	/// Values are copied first because the dictionary cannot change while enumerated.
	/// </summary>
	public void SyncIds(string model, HashSet<TKey> ids)
	{
		ModelInfo<TKey> modelInfo;
		if (_models.TryGetValue(model, out modelInfo))
		{
			var cacheList = modelInfo.Cache.Values.ToList();
			foreach (var item in cacheList)
			{
				if (!ids.Contains(item.Id))
				{
					modelInfo.Cache.Remove(item.Id);
				}
			}
		}
	}
	
	private void Cache(string model, TKey id, object obj)
	{
		ModelInfo<TKey> modelInfo;
        if (_models.TryGetValue(model, out modelInfo) && IsCache(modelInfo))
        {
			modelInfo.Cache[id] = (Model<TKey>) obj;
        }		
	}
	
	/// <summary>
	/// Removes whatever the cache type; an unknown model is ignored.
	/// </summary>
	private void DeleteCacheInternal(string model, TKey id)
	{
		ModelInfo<TKey> modelInfo;
        if (_models.TryGetValue(model, out modelInfo))
		{
            modelInfo.Cache.Remove(id);
		}		
	}
	
    /// <summary>
    /// Removes from the cache at once and queues a DeleteById; no delete events are fired here.
    /// </summary>
    public void Delete(string model, TKey id, Action onSuccess)
    {
		var dataAction = new DataAction<TKey>
		{
			Model = model,
			Id = id,
			ActionType = DataActionType.DeleteById,
		};
		
		DeleteCacheInternal(model, id);
		
		dataAction.OnSuccess = onSuccess;
		Enqueue(dataAction);
    }

    /// <summary>
    /// Memory only: removes the entry and, if the class name resolves to a type, fires delete
    /// events on the main thread.
    /// </summary>
    public void DeleteCache(string model, TKey id)
    {
		DeleteCacheInternal(model, id);

		var type = GetType(null, model);
		if (type != null)
		{
			ThreadHelper.RunOnMainThread(() =>
			{
                NotifyDelete(model, type, id);
			});
		}
    }

	/// <summary>
	/// True while a worker runs or actions wait; CloseConnection uses this to decide whether to
	/// queue behind them.
	/// </summary>
	public bool IsProcessingQueue()
	{
		lock (_locker)
		{
			return _processing || _queue.Count > 0;
		}
	}

	public List<Type> GetListModel()
	{
		var listType = new List<Type>();
		foreach (var keyValue in _models)
		{
			listType.Add(keyValue.Value.ModelType);
		}
		return listType;
	}
}
