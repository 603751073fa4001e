// Stand-in of the Unity engine: TextAsset and AssetBundle. An asset bundle's format is the
// engine's own and is not read here: a bundle made from downloaded data holds no asset the game
// can load (every load gives null), as for assets the project does not ship.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }

        public string text => Encoding.UTF8.GetString(m_Bytes);
        public byte[] bytes => m_Bytes;
        public override string ToString() { return text; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset => null;
    }

    public sealed class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();

        AssetBundle() { }

        public Object mainAsset => null;

        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0); }
        /// <summary>
        /// crc is ignored here; Unity fails the load when a nonzero crc does not match the data.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            if (binary == null || binary.Length == 0)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
            var bundle = new AssetBundle { name = "Memory" };
            s_Loaded.Add(bundle);
            return bundle;
        }

        static T Done<T>(T op) where T : AsyncOperation { op.SetDone(); return op; }

        public bool Contains(string name) { return false; }
        public string[] GetAllAssetNames() { return new string[0]; }
        public Object LoadAsset(string name) { return null; }
        public Object LoadAsset(string name, Type type) { return null; }
        public AssetBundleRequest LoadAssetAsync(string name) { return Done(new AssetBundleRequest()); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return Done(new AssetBundleRequest()); }
        public AssetBundleRequest LoadAllAssetsAsync() { return Done(new AssetBundleRequest()); }
        public AssetBundleRequest LoadAllAssetsAsync<T>() { return Done(new AssetBundleRequest()); }

        /// <summary>
        /// The flag is ignored here: nothing is ever loaded from this bundle, so Unity's destroying
        /// of loaded objects has nothing to act on.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            s_Loaded.Remove(this);
            MarkDestroyed();
        }

    }

    public static class Caching
    {
        public static bool ClearCache() { return true; }
        [Obsolete] public static bool CleanCache() { return ClearCache(); }
    }
}
