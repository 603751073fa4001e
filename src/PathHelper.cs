/*
 * Resolves Unity's data, streaming-assets and persistent-data directories once and builds file
 * paths from them. Downloaded resources live in a "files" folder under the persistent path, local
 * asset bundles live under the streaming path, and file URIs are made from those paths. The three
 * path fields start empty, and any path property that finds its field empty fills all three
 * through InitPath, which also creates the files folder. A resource path comes from a
 * MasterResource's FileName, which is looked up through DataService when only an id is given.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class PathHelper
{
    /// <summary>
    /// Remembers ids whose file was found on disk; only true is ever added, so a missing file is
    /// checked again on every call, and a file deleted later still reports as present.
    /// </summary>
    private static Dictionary<long, bool> _existCheck = new Dictionary<long, bool>();

    private static string _applicationDataPath = string.Empty;
    private static string _applicationStreamingAssetPath = string.Empty;
    private static string _applicationPersistentDataPath = string.Empty;

    private const string FOLDER_FILE = "files";
    public const string HARD_LOCAL_PATH = "Resources/adr/localres_product/";
    public const string INDEX_LOCAL_FILE = "mondraid.ab";

    private const string ASSETBUNDLE_STREAMING_PATH = "{0}/Resources/adr/";
    private const string ASSETBUNDLE_SUFFIX = "_adr.ab";


    /// <summary>
    /// An empty string is the "not yet read" marker, so the first read of any one of the three path
    /// properties fills all three.
    /// </summary>
    public static string DataPath
    {
        get
        {
            if (string.IsNullOrEmpty(_applicationDataPath))
            {
                InitPath();
            }
            return _applicationDataPath;
        }
    }

    public static string StreamingAssetPath
    {
        get
        {
            if (string.IsNullOrEmpty(_applicationStreamingAssetPath))
            {
                InitPath();
            }
            return _applicationStreamingAssetPath;
        }
    }

    public static string PersistentDataPath
    {
        get
        {
            if (string.IsNullOrEmpty(_applicationPersistentDataPath))
            {
                InitPath();
            }
            return _applicationPersistentDataPath;
        }
    }

    /// <summary>
    /// Built again on every read, not cached; for example, a persistent path of "/data/app" gives
    /// "/data/app/files".
    /// </summary>
    public static string FilePath 
	{
		get { return Path.Combine(PersistentDataPath, FOLDER_FILE); }
	}

    public static void InitPath()
    {
        InitPathInternal();
    }

    /// <summary>
    /// The three fields are set before FilePath is read, so FilePath's read of PersistentDataPath
    /// finds a value and does not call InitPath again.
    /// </summary>
    private static void InitPathInternal()
    {
        _applicationDataPath = Application.dataPath;
        _applicationStreamingAssetPath = Application.streamingAssetsPath;
        _applicationPersistentDataPath = Application.persistentDataPath;
        if (!Directory.Exists(FilePath))
        {
            Directory.CreateDirectory(FilePath);
        }
	}

    /// <summary>
    /// Does the same steps as InitPathInternal as an iterator; nothing runs until the enumerator is
    /// advanced, and it yields once after the work.
    /// </summary>
    private static IEnumerator InitPathInternalCoroutine()
    {
		_applicationDataPath = Application.dataPath;
        _applicationStreamingAssetPath = Application.streamingAssetsPath;
        _applicationPersistentDataPath = Application.persistentDataPath;
		if (!Directory.Exists (FilePath)) {
			Directory.CreateDirectory (FilePath);
		}
		yield return null;
    }

    /// <summary>
    /// An absolute local path becomes a file URI; a relative or empty string makes the Uri
    /// constructor throw UriFormatException.
    /// </summary>
    public static string WWWPath(string path) 
    {
        return new System.Uri(path).AbsoluteUri;
    }

    public static string GetResourcePath(MasterResource masterResource)
    {
        string resourcePath = string.Empty;
        if (masterResource != null) {
            resourcePath = CombineMasterResource(masterResource);
        }
        return resourcePath;
    }

    /// <summary>
    /// An id with no MasterResource in DataService gives an empty string instead of throwing.
    /// </summary>
    public static string GetResourcePath(long masterResourceId)
    {
        string resourcePath = string.Empty;
        MasterResource masterResource = DataService<long, MasterData>.Instance.Get<MasterResource>(masterResourceId);
        if (masterResource != null)
        {
            resourcePath = CombineMasterResource(masterResource);
        }
        return resourcePath;
    }

    private static string CombineMasterResource(MasterResource masterResource) {
        string resourcePath = string.Empty;
		resourcePath = Path.Combine(FilePath, masterResource.FileName);
        return resourcePath;
    }

    public static bool FileExists(string filePath) 
    {
        if (string.IsNullOrEmpty(filePath)) {
            return false;
        }
       
        if (File.Exists(filePath)) {
            return true;
        }
		System.Uri uri;
		if (!System.Uri.TryCreate(filePath, System.UriKind.Absolute, out uri)) {
			return false;
		}
		return File.Exists(uri.LocalPath);
    }

    /// <summary>
    /// A cached id returns true with no disk check; an unknown id gives an empty path, which
    /// File.Exists reports as false.
    /// </summary>
    public static bool MasterResourceExists(long masterResourceId)
    {
        if (_existCheck.ContainsKey(masterResourceId))
        {
            return true;
        }

        string path = GetResourcePath(masterResourceId);
        if (File.Exists(path))
        {
            _existCheck.Add(masterResourceId, true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike the id overload, this result is not cached.
    /// </summary>
    public static bool MasterResourceExists(MasterResource masterResource)
    {
        string path = GetResourcePath(masterResource);
        return File.Exists(path);
    }

    /// <summary>
    /// Reads the path through its property, so the paths are read first if no path property or
    /// InitPath has run yet.
    /// </summary>
    private static string GetLocalAssetBundleFolder()
    {
        return string.Format(ASSETBUNDLE_STREAMING_PATH, StreamingAssetPath);
    }

    /// <summary>
    /// For example, the bundle name "skill" gives "&lt;streaming
    /// path&gt;/Resources/adr/skill_adr.ab"; a null or empty name gives an empty string.
    /// </summary>
    public static string GetLocalAssetBundlePath(string bundleName)
    {
        string assetBundlePath = string.Empty;
        if (!string.IsNullOrEmpty(bundleName))
        {
            assetBundlePath = Path.Combine(GetLocalAssetBundleFolder(), bundleName + ASSETBUNDLE_SUFFIX);
        }
        return assetBundlePath;
    }

    /// <summary>
    /// Resolves against the streaming-assets root itself, not against the Resources/adr bundle
    /// folder.
    /// </summary>
    public static string GetLocalResourcePath(string fileName)
    {
        string path = string.Empty;
        if (!string.IsNullOrEmpty(fileName))
        {
            path = Path.Combine(StreamingAssetPath, fileName);
        }
        return path;
    }

	/// <summary>
	/// Expects a non-null resource; gives the file URI form of GetFilePath's path.
	/// </summary>
	public static string GetUriPath(MasterResource resource)
	{
		return PathHelper.WWWPath(Path.Combine(FilePath, resource.FileName));
	}

	public static string GetFilePath(MasterResource resource)
	{
		return Path.Combine(FilePath, resource.FileName);
	}
}
