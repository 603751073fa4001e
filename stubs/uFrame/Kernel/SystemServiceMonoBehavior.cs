// Replacement of the uFrame framework: the kernel's services, behaviours on the kernel's object
// that the kernel sets up after the loaders and tells when it has loaded.
using System.Collections;
using UnityEngine;

namespace uFrame.Kernel
{
    public class SystemServiceMonoBehavior : MonoBehaviour
    {
        public virtual void Setup()
        {
        }

        public virtual IEnumerator SetupAsync()
        {
            yield break;
        }

        public virtual void Loaded()
        {
        }
    }
}
