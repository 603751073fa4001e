/*
 * Describes a downloadable asset: its URL, checksum, name, sub-type, volume and the ids of the
 * resources it depends on. ParseDict fills these from a key/value dictionary and then calls
 * ResetCache, so a re-parsed instance drops file names and paths derived from its old URL.
 * DependencyResources, FileName, FilePath and UriPath are computed on first read and kept until
 * the next reset; FilePath and UriPath come from PathHelper, which receives this instance.
 */
using System.Collections.Generic;

public class MasterResource : MasterModel {
    /// <summary>
    /// Each dependency entry carries only another resource's id, read from the resource_id key with
    /// 0 as the default.
    /// </summary>
    public class Dependency : BaseModel {
        [KeyName("resource_id")]
        public long Id { get; private set; }

        public override void ParseDict(Dictionary<string, object> dict) {
            Id = Parser.GetLong(dict, "resource_id", 0);
        }
    }

    public bool QueueMode;
    public bool IsAsync;
    public bool IsRefCountDependency;

    private List<MasterResource> _dependencyResources;

    private string _fileName;
    private string _filePath;
    private string _uriPath;

    [KeyName("dependency_list")]
    public List<Dependency> DependencyList { get; private set; }
    [KeyName("resource_url")]
    public string ResourceUrl { get; private set; }
    [KeyName("checksum")]
    public string Checksum { get; private set; }
    [KeyName("name")]
    public string Name { get; private set; }
    [KeyName("resource_sub_type")]
    public ResourceSubTypeEnum ResourceSubType { get; set; }
    [KeyName("volume")]
    public int Volume { get; set; }


    public override void ParseDict(Dictionary<string, object> dict) {
        Id = Parser.GetLong(dict, "id", 0);
        DependencyList = Parser.GetListModel<Dependency>(dict, "dependency_list");
        ResourceUrl = Parser.GetString(dict, "resource_url", string.Empty);
        Checksum = Parser.GetString(dict, "checksum", string.Empty);
        Name = Parser.GetString(dict, "name", string.Empty);
        ResourceSubType = Parser.GetEnum<ResourceSubTypeEnum>(dict, "resource_sub_type");
        Volume = Parser.GetInt(dict, "volume", 100);
        // An explicit 0 is treated like the default, so Volume ends up 100 either way; any other
        // value, negatives included, is kept.
        if (Volume == 0)
        {
            Volume = 100;
        }
        ResetCache();
    }

    /// <summary>
    /// Strings reset to empty, which the getters read as not yet computed; the dependency list
    /// resets to null.
    /// </summary>
    public override void ResetCache() {
        base.ResetCache();
        _dependencyResources = null;
        _fileName = string.Empty;
        _filePath = string.Empty;
        _uriPath = string.Empty;
    }

    public List<MasterResource> DependencyResources {
        get 
        {
            if (_dependencyResources == null)
            {
                _dependencyResources = new List<MasterResource>();

                // Ids that resolve to no resource are skipped, so this list can be shorter than
                // DependencyList.
                foreach (var dependency in DependencyList)
                {
                    var res = DataService<long, MasterData>.Instance.Get<MasterResource>(dependency.Id);
                    if (res != null)
                    {
                        _dependencyResources.Add(res);
                    }
                }
            }
            return _dependencyResources;
        }
    }

    public string FileName {
        get {
            if (string.IsNullOrEmpty(_fileName)) {
                // With no slash, LastIndexOf gives -1 and the start becomes 0, so the whole URL is
                // used. Example: "a/b/icon.png" has its last slash at 3, so the start is 4, the
                // substring is "icon.png", and stripping ".png" leaves "icon".
                int lastSlashIdx = ResourceUrl.LastIndexOf('/') + 1;
                // An empty URL or one ending in a slash makes the start equal the length, so
                // _fileName stays empty and the lookup repeats on every read. Only the .png and
                // .jpg endings are removed; other extensions stay.
                if (lastSlashIdx < ResourceUrl.Length) {
                    _fileName = ResourceUrl.Substring(lastSlashIdx);
                    if (_fileName.EndsWith(".png")) {
                        _fileName = _fileName.Substring(0, _fileName.Length
                            - ".png".Length);
                    } else if (_fileName.EndsWith(".jpg")) {
                        _fileName = _fileName.Substring(0, _fileName.Length
                            - ".jpg".Length);
                    }
                }
            }

            return _fileName;
        }
    }

    public string FilePath {
        get {
            if (string.IsNullOrEmpty(_filePath)) {
                // If PathHelper returns an empty string, the cache stays empty and the call is
                // repeated on every read; UriPath behaves the same way.
                _filePath = PathHelper.GetFilePath(this);
            }

            return _filePath;
        }
    }

    public string UriPath {
        get {
            if (string.IsNullOrEmpty(_uriPath)) {
                _uriPath = PathHelper.GetUriPath(this);
            }

            return _uriPath;
        }
    }
}
