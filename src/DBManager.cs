using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Opens the local data stores under the "db" folder: first the user store (UserData, every
/// UserModel), then the master store (MasterData, every MasterModel). InitUserDataSuccess turns
/// true once the user store is open, InitSuccess once both are.
/// </summary>
public class DBManager : Singleton<DBManager>
{
    private const string DbFolder = "db";
    private const string UserDbName = "user.db";
    private const string MasterDbName = "master.db";

    public bool InitUserDataSuccess { get; private set; }

    public bool InitSuccess { get; private set; }

    /// <summary>
    /// Set when data from an earlier install is carried over; the loading screen clears it once
    /// handled.
    /// </summary>
    public bool IsMigrateData { get; set; }

    public static string GetPathDb()
    {
        return Path.Combine(Application.persistentDataPath, DbFolder);
    }

    /// <summary>
    /// The user store's file.
    /// </summary>
    public static string GetPathUserDb()
    {
        return Path.Combine(GetPathDb(), UserDbName);
    }

    public void Init()
    {
        var userData = DataService<long, UserData>.Instance;
        var masterData = DataService<long, MasterData>.Instance;
        RegistModels(userData, typeof(UserModel));
        RegistModels(masterData, typeof(MasterModel));

        userData.Init(Path.Combine(DbFolder, UserDbName), () =>
        {
            InitUserDataSuccess = true;
            masterData.Init(Path.Combine(DbFolder, MasterDbName), () =>
            {
                InitSuccess = true;
            });
        });
    }

    /// <summary>
    /// Registers every model class of the game that derives from the base model.
    /// </summary>
    private static void RegistModels(IDataService<long> dataService, Type baseModel)
    {
        var regist = typeof(IDataService<long>).GetMethods()
            .First(m => m.Name == "RegistModel" && m.GetParameters().Length == 0);
        foreach (var type in baseModel.Assembly.GetTypes().Where(t => t.IsSubclassOf(baseModel) && !t.IsAbstract && !t.IsGenericTypeDefinition))
        {
            regist.MakeGenericMethod(type).Invoke(dataService, null);
        }
    }
}
