/*
 * Converts models to and from string-keyed dictionaries by reflection and defines the action
 * records a data service works through. BaseModel builds one list of key and property pairs per
 * type and uses it both to fill a model from a dictionary and to write one back, recursing into
 * nested models and lists. DataBatch only queues Put and Delete actions and hands itself to the
 * service in Execute. The service's ProcessItem runs one DataAction at a time by its ActionType
 * and then posts the action's OnSuccess to the main thread. PutDict and CreateObject turn JSON or
 * dictionaries back into Model instances of a registered type.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using DataService.Internal;

/// <summary>
/// Describes one change to a model: its type, the kind of change, its id and the object itself.
/// </summary>
public class DataChangeInfo<TKey>
{
    public Type ModelType { get; set; }
    public DataChangeType ChangeType { get; set; }
    public TKey Id { get; set; }
    public Model<TKey> Obj { get; set; }
}

/// <summary>
/// A model reads and writes its public properties that have a setter (a private one too) from and
/// to a dictionary: each under its KeyName, else its name (first letter in lower case when the
/// class has FirstLetterLowercase). Numbers, text, bools, enums, nested models and lists of them are
/// converted; keys missing from the dictionary leave their property as it is.
/// </summary>
public class BaseModel
{
    /// <summary>
    /// Key and property pairs per model type, filled lazily by GetFields. ConcurrentDictionary lets
    /// several threads look up the same type; GetOrAdd may run the factory more than once for a
    /// type but keeps a single result.
    /// </summary>
    private static readonly ConcurrentDictionary<Type, List<KeyValuePair<string, PropertyInfo>>> Fields =
        new ConcurrentDictionary<Type, List<KeyValuePair<string, PropertyInfo>>>();

    public virtual void ResetCache()
    {
    }

    /// <summary>
    /// Only keys present in dict are written, each through ReadValue with the property's declared
    /// type. A null value sets a value-type property to its default (0, false) and a reference
    /// property to null. A null dict leaves the model unchanged.
    /// </summary>
    public virtual void ParseDict(Dictionary<string, object> dict)
    {
        if (dict == null)
        {
            return;
        }

        foreach (var field in GetFields(GetType()))
        {
            object value;
            if (dict.TryGetValue(field.Key, out value))
            {
                field.Value.SetValue(this, ReadValue(field.Value.PropertyType, value));
            }
        }
    }

    /// <summary>
    /// Writes every mapped property, nulls included, so the result has exactly one entry per pair
    /// from GetFields. Nested models become nested dictionaries and enums become longs via
    /// WriteValue.
    /// </summary>
    public virtual Dictionary<string, object> GetDict()
    {
        var dict = new Dictionary<string, object>();
        foreach (var field in GetFields(GetType()))
        {
            dict[field.Key] = WriteValue(field.Value.GetValue(this));
        }

        return dict;
    }

    /// <summary>
    /// Walks from the given type up to, but not including, object, taking each class's own public
    /// instance properties. A derived class's properties therefore come first in the list.
    /// </summary>
    private static List<KeyValuePair<string, PropertyInfo>> GetFields(Type type)
    {
        return Fields.GetOrAdd(type, t =>
        {
            bool lowercase = t.IsDefined(typeof(FirstLetterLowercaseAttribute), true);
            var fields = new List<KeyValuePair<string, PropertyInfo>>();
            var names = new HashSet<string>();
            // The most derived declaration of a name wins over the ones it hides or overrides.
            for (var declaring = t; declaring != null && declaring != typeof(object); declaring = declaring.BaseType)
            {
                foreach (var property in declaring.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Skips indexers, names already taken by a more derived class, write-only
                    // properties, properties with no setter at all (such as computed getters), and
                    // types that IsSupported rejects.
                    if (property.GetIndexParameters().Length > 0 || !names.Add(property.Name) ||
                        !property.CanRead || property.GetSetMethod(true) == null || !IsSupported(property.PropertyType))
                    {
                        continue;
                    }

                    var keyName = (KeyNameAttribute)Attribute.GetCustomAttribute(property, typeof(KeyNameAttribute), true);
                    // An explicit KeyName wins. Otherwise, for example, UserName becomes userName
                    // under FirstLetterLowercase and stays UserName without it.
                    string key = keyName != null ? keyName.Name
                        : lowercase ? char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1) : property.Name;
                    fields.Add(new KeyValuePair<string, PropertyInfo>(key, property));
                }
            }

            return fields;
        });
    }

    /// <summary>
    /// A List&lt;T&gt; is judged by its element type, one level deep. List&lt;int&gt; and
    /// List&lt;SomeModel&gt; pass, while List&lt;List&lt;int&gt;&gt;, arrays, dictionaries,
    /// Nullable&lt;T&gt;, decimal and DateTime fail, and such properties drop out of the mapping.
    /// </summary>
    private static bool IsSupported(Type type)
    {
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            type = type.GetGenericArguments()[0];
        }

        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(object) ||
               typeof(BaseModel).IsAssignableFrom(type);
    }

    /// <summary>
    /// Checks run in a fixed order. An object property takes the value as it is, even null. The
    /// Parser helpers get fallbacks: null text, false, the enum's zero value, and 0.
    /// </summary>
    private static object ReadValue(Type type, object value)
    {
        if (type == typeof(object))
        {
            return value;
        }

        if (value == null)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        if (type == typeof(string))
        {
            return Parser.ToText(value, null);
        }

        if (type == typeof(bool))
        {
            return Parser.ToBool(value, false);
        }

        if (type.IsEnum)
        {
            // Activator.CreateInstance on an enum type yields its zero value, which serves as the
            // fallback when Parser cannot map the input.
            return Parser.ToEnum(type, value, Activator.CreateInstance(type));
        }

        // Floating types go through double and other primitives through long. Convert.ChangeType
        // then narrows the result, so a long outside int's range read into an int property throws
        // OverflowException.
        if (type == typeof(float) || type == typeof(double))
        {
            return Convert.ChangeType(Parser.ToDouble(value, 0), type);
        }

        if (type.IsPrimitive)
        {
            return Convert.ChangeType(Parser.ToLong(value, 0), type);
        }

        if (typeof(BaseModel).IsAssignableFrom(type))
        {
            // A nested model must arrive as a Dictionary<string, object>, the object shape
            // MiniJSON produces. Anything else gives null rather than a partly filled model.
            var data = value as Dictionary<string, object>;
            if (data == null)
            {
                return null;
            }

            // Passing nonPublic as true lets models with a private parameterless constructor be
            // built.
            var model = (BaseModel)Activator.CreateInstance(type, true);
            model.ParseDict(data);
            return model;
        }

        // IsSupported lets only List<T> reach this point. The value must be an IList, such as a
        // parsed JSON array, and each element is read recursively with the element type.
        var items = value as IList;
        if (items == null)
        {
            return null;
        }

        var itemType = type.GetGenericArguments()[0];
        var list = (IList)Activator.CreateInstance(type);
        foreach (var item in items)
        {
            list.Add(ReadValue(itemType, item));
        }

        return list;
    }

    /// <summary>
    /// Reverses ReadValue for storage. Strings, bools and null pass through, models become
    /// dictionaries, and lists become List&lt;object&gt;. Other numbers are returned as their own
    /// boxed type.
    /// </summary>
    private static object WriteValue(object value)
    {
        if (value == null || value is string || value is bool)
        {
            return value;
        }

        if (value is Enum)
        {
            // Stores the enum's underlying number, not its name; a member with value 2 is stored
            // as 2L.
            return Convert.ToInt64(value);
        }

        var model = value as BaseModel;
        if (model != null)
        {
            return model.GetDict();
        }

        var items = value as IList;
        if (items != null)
        {
            var list = new List<object>();
            foreach (var item in items)
            {
                list.Add(WriteValue(item));
            }

            return list;
        }

        return value;
    }
}

/// <summary>
/// Id is always stored under "id", whatever FirstLetterLowercase says, because KeyName wins in
/// GetFields.
/// </summary>
public class Model<TKey> : BaseModel
{
    [KeyName("id")]
    public virtual TKey Id { get; set; }
}

public class Model : Model<long>
{
}

/// <summary>
/// One unit of work for the service. Model carries a table name for actions that go by name instead
/// of Type. Data carries the input, and PutDict replaces it with the result. OnSuccess is posted to
/// the main thread after ProcessItem runs the action.
/// </summary>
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
/// Registration of one model name: its CLR type, how it is cached, and an in-memory cache keyed by
/// id.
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
/// Collects actions without running them; nothing reaches the store until Execute hands the whole
/// batch to ExecuteDataBatch. The queue keeps Put and Delete calls in the order they were made.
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
        // Id is read from obj at the moment of the call, while Data holds a reference to obj
        // itself, not a copy. A null obj throws here.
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
/// The store of one kind of data (master data, user data): models cached in memory and kept in a
/// SQLite file, one table a model, each row the model's dictionary as JSON. Reads and writes of the
/// file run one after another on a worker; their callbacks come back on the main thread.
/// </summary>
public partial class DataService<TKey, TClass>
{
    private readonly IDataConnection<TKey> _connection;
    private readonly ThreadSafeQueue<DataAction<TKey>> _queue;

    /// <summary>
    /// Creating DataConnection opens nothing. Until its Init runs, every query it gets quietly does
    /// nothing.
    /// </summary>
    public DataService()
    {
        _locker = new object();
        _notifier = new EventNotifier();
        _models = new Dictionary<string, ModelInfo<TKey>>();
        _connection = new DataConnection<TKey>();
        _queue = new ThreadSafeQueue<DataAction<TKey>>();
    }

    /// <summary>
    /// Posts item.OnSuccess after the switch whatever the action type, including types with no case
    /// and writes skipped for memory-only models. An exception thrown inside a case skips the
    /// callback.
    /// </summary>
    private void ProcessItem(DataAction<TKey> item)
    {
        switch (item.ActionType)
        {
            case DataActionType.Init:
                InitInternal();
                break;
            case DataActionType.InitCache:
                InitCacheInternal();
                break;
            case DataActionType.Get:
                Get(item);
                break;
            case DataActionType.GetOne:
                GetOne(item);
                break;
            case DataActionType.GetAll:
                GetAll(item);
                break;
            case DataActionType.Put:
                if (!IsOnlyMemCache(item.Type.Name))
                {
                    // The model is serialized through GetDict, so only its mapped properties reach
                    // the file.
                    PutString(item, item.Type.Name, item.Id, MiniJSON.Json.Serialize(((BaseModel)item.Data).GetDict()));
                }
                break;
            case DataActionType.PutDict:
                PutDict(item);
                break;
            case DataActionType.Delete:
                Delete(item);
                break;
            case DataActionType.DeleteById:
                ModelInfo<TKey> modelInfo;
                // The table is found by the name in item.Model, not by type. An unregistered name
                // or a MemCache model removes nothing from the file.
                if (_models.TryGetValue(item.Model, out modelInfo) && modelInfo.CacheType != DataCacheType.MemCache)
                {
                    _connection.Delete(item.Model, item.Id);
                }
                break;
            case DataActionType.OpenConnection:
                OpenConnectionInternal();
                break;
            case DataActionType.CloseConnection:
                CloseConnectionInternal();
                break;
            case DataActionType.BeginTransaction:
                _connection.BeginTransaction();
                break;
            case DataActionType.EndTransaction:
                _connection.EndTransaction();
                break;
        }

        ThreadHelper.RunOnMainThread(item.OnSuccess);
    }

    /// <summary>
    /// Stores the dictionary under its model's table and leaves in Data the model made from it, or
    /// null when no model type has that name.
    /// </summary>
    private void PutDict(DataAction<TKey> item)
    {
        var dict = (Dictionary<string, object>)item.Data;
        ModelInfo<TKey> modelInfo;
        if (_models.TryGetValue(item.Model, out modelInfo) && modelInfo.CacheType != DataCacheType.MemCache)
        {
            PutString(item, item.Model, item.Id, MiniJSON.Json.Serialize(dict));
        }

        // After a failed TryGetValue, modelInfo is null, so the type is resolved from the name
        // alone.
        var type = modelInfo != null ? modelInfo.ModelType : GetType(null, item.Model);
        // Data now holds the built model, or null, for any code that reads the action after it has
        // run.
        item.Data = type != null ? CreateObject(type, dict) : null;
    }

    private Model<TKey> CreateObject(Type type, string json)
    {
        // Empty text, which DataConnection.Get returns for a missing row, gives null. JSON that is
        // not an object also gives null through the as cast.
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        return CreateObject(type, MiniJSON.Json.Deserialize(json) as Dictionary<string, object>);
    }

    private static Model<TKey> CreateObject(Type type, Dictionary<string, object> dict)
    {
        if (dict == null)
        {
            return null;
        }

        // The cast throws if type is not a Model<TKey>.
        var obj = (Model<TKey>)Activator.CreateInstance(type, true);
        obj.ParseDict(dict);
        return obj;
    }
}

/// <summary>
/// The same service with string keys.
/// </summary>
public class DataService<TClass> : DataService<string, TClass> where TClass : IDataService<string>, new()
{
}
