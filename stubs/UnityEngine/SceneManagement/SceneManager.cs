// Stand-in of the Unity engine: scenes. No scene files exist: LoadScene(Async) takes effect on the
// next frame, unloads the other scenes (Single) or keeps them (Additive), raises
// EngineLoop.SceneLoading with the name (the host builds the scene's objects there), then sceneLoaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        static int s_NextHandle;
        public readonly int handle = ++s_NextHandle;
        public string name;
        public int buildIndex;
        public bool isLoaded;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }
        internal SceneData Data => m_Data;

        public int handle => m_Data?.handle ?? 0;
        public string name => m_Data?.name;
        public int buildIndex => m_Data?.buildIndex ?? -1;
        public bool isLoaded => m_Data != null && m_Data.isLoaded;
        public bool IsValid() { return m_Data != null; }
        public GameObject[] GetRootGameObjects() { return m_Data == null ? new GameObject[0] : m_Data.roots.Where(g => g).ToArray(); }

        public static bool operator ==(Scene a, Scene b) { return a.m_Data == b.m_Data; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Data != b.m_Data; }
        public bool Equals(Scene other) { return m_Data == other.m_Data; }
        public override bool Equals(object other) { return other is Scene s && Equals(s); }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        sealed class PendingLoad
        {
            public string Name;
            public LoadSceneMode Mode;
            public AsyncOperation Operation;
        }

        static readonly List<SceneData> s_Loaded = new List<SceneData>();
        static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();
        static readonly List<string> s_BuildScenes = new List<string>();
        static SceneData s_Active;
        static SceneData s_DontDestroy;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static SceneData ActiveSceneData
        {
            get
            {
                // Unity always has a loaded scene; here a nameless scene with build index -1 is
                // made and counted as loaded the first time one is needed.
                if (s_Active == null)
                {
                    s_Active = new SceneData { name = "", buildIndex = -1, isLoaded = true };
                    s_Loaded.Add(s_Active);
                }
                return s_Active;
            }
        }

        internal static IEnumerable<SceneData> LoadedScenes()
        {
            var all = s_Loaded.ToList();
            if (s_DontDestroy != null) all.Add(s_DontDestroy);
            return all;
        }

        internal static void MoveToDontDestroyOnLoad(GameObject root)
        {
            if (root.transform.parent != null) return;
            if (s_DontDestroy == null) s_DontDestroy = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1, isLoaded = true };
            if (root.m_Scene == s_DontDestroy) return;
            root.m_Scene?.roots.Remove(root);
            SetSceneTree(root.transform, s_DontDestroy);
            s_DontDestroy.roots.Add(root);
        }

        static void SetSceneTree(Transform t, SceneData scene)
        {
            t.gameObject.m_Scene = scene;
            foreach (var c in t.Children) SetSceneTree(c, scene);
        }

        internal static void ResetScenes()
        {
            s_Loaded.Clear();
            s_Pending.Clear();
            s_Active = null;
            s_DontDestroy = null;
        }

        public static int sceneCount => s_Loaded.Count;

        public static Scene GetActiveScene() { return new Scene(ActiveSceneData); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded) return false;
            var old = ActiveSceneData;
            s_Active = scene.Data;
            if (old != s_Active) activeSceneChanged?.Invoke(new Scene(old), scene);
            return true;
        }

        public static Scene GetSceneAt(int index) { return new Scene(s_Loaded[index]); }
        public static Scene GetSceneByName(string name) { return new Scene(s_Loaded.FirstOrDefault(s => s.name == name)); }

        static string NameOf(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= s_BuildScenes.Count) throw new ArgumentException("Scene with build index " + buildIndex + " is not in the build.");
            return s_BuildScenes[buildIndex];
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(sceneName, mode); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameOf(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Queue(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { return Queue(NameOf(sceneBuildIndex), mode); }

        static AsyncOperation Queue(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            s_Pending.Add(new PendingLoad { Name = name, Mode = mode, Operation = op });
            return op;
        }

        /// <summary>Called by EngineLoop at the start of a frame: carries out the loads asked for.</summary>
        internal static void RunPendingLoads()
        {
            while (s_Pending.Count > 0)
            {
                var load = s_Pending[0];
                if (!load.Operation.allowSceneActivation)
                {
                    load.Operation.SetProgress(0.9f);
                    return;
                }
                s_Pending.RemoveAt(0);
                Load(load);
            }
        }

        static void Load(PendingLoad load)
        {
            if (load.Mode == LoadSceneMode.Single)
                foreach (var s in s_Loaded.ToArray()) Unload(s);
            int index = s_BuildScenes.IndexOf(load.Name);
            // A name not yet listed is added to the build list and loaded anyway; Unity refuses to
            // load a scene that is not in the build settings.
            if (index < 0) { s_BuildScenes.Add(load.Name); index = s_BuildScenes.Count - 1; }
            var scene = new SceneData { name = load.Name, buildIndex = index };
            s_Loaded.Add(scene);
            var previous = s_Active;
            // For Additive, Unity never makes the new scene active; here it is active while the
            // host builds its objects, and the finally block restores the previous scene if that
            // one is still loaded.
            s_Active = scene;               // the objects the host builds for the scene go into it
            try { EngineLoop.RaiseSceneLoading(load.Name); }
            finally { if (load.Mode == LoadSceneMode.Additive && previous != null && s_Loaded.Contains(previous)) s_Active = previous; }
            scene.isLoaded = true;
            if (s_Active == scene) activeSceneChanged?.Invoke(new Scene(previous), new Scene(scene));
            load.Operation.SetDone();
            sceneLoaded?.Invoke(new Scene(scene), load.Mode);
        }

        static void Unload(SceneData scene)
        {
            foreach (var root in scene.roots.ToArray()) Object.DestroyNow(root);
            scene.isLoaded = false;
            s_Loaded.Remove(scene);
            if (s_Active == scene) s_Active = null;
            sceneUnloaded?.Invoke(new Scene(scene));
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadNow(s_Loaded.FirstOrDefault(s => s.name == sceneName)); }
        [Obsolete] public static bool UnloadScene(string sceneName) { return UnloadNow(s_Loaded.FirstOrDefault(s => s.name == sceneName)) != null; }
        [Obsolete] public static bool UnloadScene(Scene scene) { return UnloadNow(scene.Data) != null; }

        static AsyncOperation UnloadNow(SceneData scene)
        {
            if (scene == null || !s_Loaded.Contains(scene)) return null;
            if (s_Loaded.Count == 1)
            {
                Debug.LogWarning("Unloading the last loaded scene " + scene.name + " is not supported.");
                return null;
            }
            // Unloading happens at once: roots are destroyed now and the operation returned is
            // already done; in Unity, UnloadSceneAsync finishes over later frames.
            Unload(scene);
            if (s_Active == null) s_Active = s_Loaded.FirstOrDefault();
            var op = new AsyncOperation();
            op.SetDone();
            return op;
        }

    }
}
