// Replacement of the uFrame framework: the kernel's events and scene commands, and the uFrame
// Scene behaviour that marks the root of a scene loaded through LoadSceneCommand.
using UnityEngine;

namespace uFrame.Kernel
{
    /// <summary>Published once every loader has loaded and every service is set up.</summary>
    public class SystemsLoadedEvent
    {
        public uFrameKernel Kernel { get; set; }
    }

    /// <summary>Published last, after the services were told Loaded; views bind on it.</summary>
    public class KernelLoadedEvent
    {
        public uFrameKernel Kernel { get; set; }
    }

    public class LoadSceneCommand
    {
        public string SceneName { get; set; }
    }

    public class UnloadSceneCommand
    {
        public string SceneName { get; set; }
    }

    public enum SceneState
    {
        InProgress,
        Done
    }

    public class SceneLoaderEvent
    {
        public string Name { get; set; }
        public Scene SceneRoot { get; set; }
        public SceneState State { get; set; }
    }

    /// <summary>
    /// The root behaviour of a scene loaded by the kernel; announced in SceneLoaderEvent.
    /// </summary>
    public class Scene : MonoBehaviour
    {
        protected virtual void Awake()
        {
            uFrameKernel.SceneAwake(this);
        }
    }
}
