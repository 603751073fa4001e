// Replacement of the uFrame framework: SystemLoader, the behaviour on the kernel's object that
// registers a subsystem's controllers and view models when the kernel starts.
using System.Collections;
using uFrame.IOC;
using UnityEngine;

namespace uFrame.Kernel
{
    public class SystemLoader : MonoBehaviour
    {
        [Inject]
        public IUFrameContainer Container { get; set; }

        [Inject]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Runs first, before LoadAsync, while the kernel starts.
        /// </summary>
        public virtual void Load()
        {
        }

        /// <summary>
        /// Runs as a coroutine after Load; the kernel waits for it before the next loader.
        /// </summary>
        public virtual IEnumerator LoadAsync()
        {
            yield break;
        }
    }
}
