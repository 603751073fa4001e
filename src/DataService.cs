using System;
using System.Collections.Generic;

/// <summary>
/// One change to one record. Obj holds the model involved and Id its key.
/// </summary>
public class DataChangeInfo<TKey>
{
    public Type ModelType { get; set; }
    public DataChangeType ChangeType { get; set; }
    public TKey Id { get; set; }
    public Model<TKey> Obj { get; set; }
}

public class BaseModel
{
    public virtual void ResetCache()
    {
    }
}

/// <summary>
/// The key is serialized under the name "id". Model uses long keys.
/// </summary>
public class Model<TKey> : BaseModel
{
    [KeyName("id")]
    public virtual TKey Id { get; set; }
}

public class Model : Model<long>
{
}

public class DataAction<TKey>
{
    public Type Type { get; set; }
    public TKey Id { get; set; }
    public DataActionType ActionType { get; set; }
    public object Data { get; set; }
    public Action OnSuccess { get; set; }
    public bool IsPutNew { get; set; }
    public string Model { get; set; }
}

public class ErrorInfo<TKey>
{
    public DataAction<TKey> DataAction { get; set; }
    public Exception Exception { get; set; }
}

/// <summary>
/// Cache is created empty in the constructor and cannot be replaced from outside, only changed in
/// place.
/// </summary>
public class ModelInfo<TKey>
{
    public ModelInfo()
    {
        Cache = new Dictionary<TKey, Model<TKey>>();
    }

    public System.Type ModelType { get; set; }
    public DataCacheType CacheType { get; set; }
    public Dictionary<TKey, Model<TKey>> Cache { get; private set; }
}

/// <summary>
/// Queues puts and deletes in call order; Execute hands the whole batch to the data service in one
/// call.
/// </summary>
public class DataBatch<TKey>
{
    private readonly IDataService<TKey> _dataService;
    private readonly Queue<DataAction<TKey>> _queue = new Queue<DataAction<TKey>>();

    public DataBatch(IDataService<TKey> dataService)
    {
        _dataService = dataService;
    }

    public Queue<DataAction<TKey>> ActionQueue
    {
        get { return _queue; }
    }

    public void Put<T>(T obj) where T : Model<TKey>
    {
        // Put takes the id from the object and keeps the object as Data. Delete sends only the
        // type and id.
        var action = new DataAction<TKey>
        {
            Type = typeof(T),
            Id = obj.Id,
            ActionType = DataActionType.Put,
            Data = obj
        };
        _queue.Enqueue(action);
    }

    public void Delete<T>(TKey id) where T : Model<TKey>
    {
        var action = new DataAction<TKey>
        {
            Type = typeof(T),
            Id = id,
            ActionType = DataActionType.Delete
        };
        _queue.Enqueue(action);
    }

    public void Execute(Action onSuccess)
    {
        _dataService.ExecuteDataBatch(this, onSuccess);
    }
}

/// <summary>
/// Shorthand for a string-keyed service.
/// </summary>
public class DataService<TClass> : DataService<string, TClass> where TClass : IDataService<string>, new()
{
}
