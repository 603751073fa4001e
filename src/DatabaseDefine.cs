/*
 * Declares the enums and the generic IDataService interface for model storage keyed by TKey.
 * Models are registered by type, optionally with a cache mode, after which the service can be
 * initialised, opened, closed and run in transactions or batches. Reads and writes come in
 * callback forms and direct-return forms. Typed Model<TKey> subclasses and untyped string or Type
 * model names with dictionaries are both supported. Change listeners are returned as EventListener
 * objects that RemoveListener later removes.
 */
using System;
using System.Collections.Generic;

public enum DataActionType
{
    Init,
    InitCache,
    Get,
    GetAll,
    GetOne,
    Put,
    PutDict,
    Delete,
    DeleteById,
    OpenConnection,
    CloseConnection,
    BeginTransaction,
    EndTransaction
}

public enum DataCacheType
{
    None,
    All,
    MemCache
}

public enum DataChangeType
{
    Add,
    Update,
    Delete
}

/// <summary>
/// Every typed member is constrained to Model&lt;TKey&gt;, so only model subclasses using the same
/// key type can be stored.
/// </summary>
public interface IDataService<TKey>
{
    void RegistModel<T>() where T : Model<TKey>;

    /// <summary>
    /// The overload without a cacheType leaves the cache choice to the implementation;
    /// DataCacheType offers None, All or MemCache.
    /// </summary>
    void RegistModel<T>(DataCacheType cacheType) where T : Model<TKey>;

    void Init(string dbName, Action onSuccess);

    void InitCache(Action onSuccess);

    void OpenConnection(Action onSuccess);

    void CloseConnection(Action onSuccess);

    void BeginTransaction();

    void EndTransaction(Action onSuccess = null);

    /// <summary>
    /// A batch is obtained here and later passed to ExecuteDataBatch, whose onSuccess callback
    /// reports completion.
    /// </summary>
    DataBatch<TKey> NewDataBatch();

    void ExecuteDataBatch(DataBatch<TKey> dataBatch, Action onSuccess);

    void Put<T>(T obj, Action onSuccess) where T : Model<TKey>;

    void PutList<T>(List<T> list, Action onSuccess = null) where T : Model<TKey>;

    /// <summary>
    /// Callback form of Get; the overload taking only an id returns the model directly instead.
    /// </summary>
    void Get<T>(TKey id, Action<T> onSuccess) where T : Model<TKey>;

    void GetOne<T>(Action<T> onSuccess) where T : Model<TKey>;

    void GetAll<T>(Action<List<T>> onSuccess) where T : Model<TKey>;

    /// <summary>
    /// Takes a runtime Type and yields List&lt;object&gt;, for code that does not know the model
    /// type at compile time.
    /// </summary>
    void GetAll(Type model, Action<List<object>> onSuccess);

    void Delete<T>(TKey id, Action onSuccess) where T : Model<TKey>;

    void DeleteList<T>(List<TKey> listId, Action onSuccess) where T : Model<TKey>;

    T Get<T>(TKey id) where T : Model<TKey>;

    T GetOne<T>() where T : Model<TKey>;

    List<T> GetAll<T>() where T : Model<TKey>;

    List<object> GetAll(string model);

    int Count<T>() where T : Model<TKey>;

    int Count(Type modelType);

    /// <summary>
    /// Each listener call returns an EventListener handle, which the caller keeps to pass to
    /// RemoveListener; most also take a MonoBehaviour eventHolder.
    /// </summary>
    EventListener OnDataAdd<T>(Action<T> onAdd, UnityEngine.MonoBehaviour eventHolder) where T : Model<TKey>;

    EventListener OnDataChange<T>(TKey id, Action<T> onChange, UnityEngine.MonoBehaviour eventHolder) where T : Model<TKey>;

    EventListener OnDataChange<T>(Action<T> onChange, UnityEngine.MonoBehaviour eventHolder = null) where T : Model<TKey>;

    EventListener OnDataDelete<T>(Action<TKey> onDelete, UnityEngine.MonoBehaviour eventHolder) where T : Model<TKey>;

    EventListener OnAllDataChange(Action<DataChangeInfo<TKey>> onChange, UnityEngine.MonoBehaviour eventHolder);

    EventListener OnError(Action<ErrorInfo<TKey>> onError, UnityEngine.MonoBehaviour eventHolder);

    void RemoveListener(EventListener listener);

    /// <summary>
    /// NotifyPut takes an object and no callback, unlike Put.
    /// </summary>
    void NotifyPut<T>(T obj) where T : Model<TKey>;
    /// <summary>
    /// The untyped Put names the model by string and supplies field values as a string-keyed
    /// dictionary; the callback receives the stored object as object.
    /// </summary>
    void Put(String model, TKey id, Dictionary<string, object> dict, Action<object> onSuccess);

    /// <summary>
    /// PutCache returns the object directly and takes no callback, unlike Put above.
    /// </summary>
    object PutCache(String model, TKey id, Dictionary<string, object> dict);

    /// <summary>
    /// Receives a whole set of ids for one model name at once.
    /// </summary>
    void SyncIds(string model, HashSet<TKey> ids);

    void Delete(String model, TKey id, Action onSuccess);

    void DeleteCache(String model, TKey id);

    List<Type> GetListModel();
}
