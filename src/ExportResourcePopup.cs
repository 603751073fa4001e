/*
 * Copies resource files to a new timestamped folder under persistentDataPath. The sub-type names
 * come from a comma-separated input. Each master resource whose sub-type is listed and whose local
 * file exists is copied under its id. The folder is then opened through the OS shell and the popup
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExportResourcePopup : MonoBehaviour
{
    public InputField SubTypes;

    public void Export()
    {
        if (string.IsNullOrEmpty(this.SubTypes.text))
            return;

        var subTypesStr = this.SubTypes.text.Split(',');
        var subTypes = new System.Collections.Generic.HashSet<ResourceSubTypeEnum>();
        foreach (var t in subTypesStr)
        {
            var subType = t.Trim();
            try
            {
                // Names that Enum.Parse rejects are skipped silently. Enum.Parse is case-sensitive
                // by default and also accepts numeric strings.
                subTypes.Add((ResourceSubTypeEnum)System.Enum.Parse(typeof(ResourceSubTypeEnum), subType));
            }
            catch { }
        }

        // Local time formatted as a 14-digit year-to-second stamp, so each export gets its own
        // folder.
        var outDir = System.IO.Path.Combine(Application.persistentDataPath,
            System.DateTime.Now.ToString("yyyyMMddHHmmss"));

        if (!System.IO.Directory.Exists(outDir))
        {
            System.IO.Directory.CreateDirectory(outDir);
        }

        DataService<long, MasterData>
            .Instance
            .GetAll<MasterResource>()
            .ForEach(resource =>
            {
                // The HashSet also removes repeated names in the input, so each resource is copied
                // at most once.
                if (subTypes.Contains(resource.ResourceSubType))
                {
                    Copy(resource, outDir);
                }
            });

        System.Diagnostics.Process.Start(outDir);
        this.Close();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    private static void Copy(MasterResource resource, string dir)
    {
        // The extension is the last dot separated part of the URL; an id 7 with "a.png" becomes
        // "7.png", and a URL without a dot gives no extension.
        var url = resource.ResourceUrl.Split('.');
        var name = resource.Id + (url.Length > 1 ? "." + url[url.Length - 1] : "");
        if (System.IO.File.Exists(resource.FilePath))
        {
            System.IO.File.Copy(resource.FilePath, System.IO.Path.Combine(dir, name));
        }
    }
}
