using System;
using System.Collections.Generic;

/// <summary>
/// The user's data together with the placeholders made on the device for what the server has sent
/// no record of yet (a ticket or material never owned, a tower stage not yet played: Id -1). The
/// server's records come first, so once one arrives it is found before its placeholder.
/// Placeholders live in memory until Init, at each start of the game.
/// </summary>
public class TempData : Service<TempData>
{
    private readonly Dictionary<Type, List<Model<long>>> _fakeModels = new Dictionary<Type, List<Model<long>>>();

    public TempData()
    {
    }

    protected override void OnInit()
    {
        _fakeModels.Clear();
    }

    /// <summary>
    /// Keeps the placeholder (once, however often it is put) and tells the user data's listeners
    /// of the change.
    /// </summary>
    public void PutFakeModel<T>(T model, Action onSuccess = null) where T : Model<long>
    {
        List<Model<long>> list;
        if (!_fakeModels.TryGetValue(typeof(T), out list))
        {
            list = new List<Model<long>>();
            _fakeModels[typeof(T)] = list;
        }

        if (!list.Contains(model))
        {
            list.Add(model);
        }

        DataService<long, UserData>.Instance.NotifyPut(model);
        ActionUtil.Execute(onSuccess);
    }

    /// <summary>
    /// A placeholder stays one; any other record is put in the user data.
    /// </summary>
    public void Put<T>(T model, Action onSuccess = null) where T : Model<long>
    {
        List<Model<long>> list;
        if (_fakeModels.TryGetValue(typeof(T), out list) && list.Contains(model))
        {
            PutFakeModel(model, onSuccess);
        }
        else
        {
            DataService<long, UserData>.Instance.Put(model, onSuccess);
        }
    }

    public List<T> GetAll<T>() where T : Model<long>
    {
        var output = DataService<long, UserData>.Instance.GetAll<T>();
        List<Model<long>> list;
        if (_fakeModels.TryGetValue(typeof(T), out list))
        {
            foreach (var model in list)
            {
                output.Add((T)model);
            }
        }

        return output;
    }

    public T GetOne<T>() where T : Model<long>
    {
        var model = DataService<long, UserData>.Instance.GetOne<T>();
        if (model != null)
        {
            return model;
        }

        List<Model<long>> list;
        return _fakeModels.TryGetValue(typeof(T), out list) && list.Count > 0 ? (T)list[0] : null;
    }
}
