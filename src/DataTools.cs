using System.IO;

public class DataTools
{
    /// <summary>
    /// Deletes the user meta file and, once the user store is closed, its file; the master store
    /// stays.
    /// </summary>
    public static void ClearUserData()
    {
        DeleteUserMetaFile();
        DataService<long, UserData>.Instance.CloseConnection(() =>
        {
            File.Delete(DBManager.GetPathUserDb());
        });
    }

    private static void DeleteUserMetaFile()
    {
        var path = Service<UserMetaService>.Instance.GetUserMetaFile();
        // Errors are ignored, for example when the file is missing or locked.
        try
        {
            File.Delete(path);
        }
        catch
        {
        }
    }
}
