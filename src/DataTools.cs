using System.IO;

public class DataTools
{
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
