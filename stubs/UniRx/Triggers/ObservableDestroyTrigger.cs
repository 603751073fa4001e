// Replacement of UniRx: the component that disposes what AddTo gave it when its GameObject is
// destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx.Triggers
{
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        readonly List<IDisposable> disposeOnDestroy = new List<IDisposable>();
        bool destroyed;

        public void AddDisposableOnDestroy(IDisposable disposable)
        {
            if (destroyed) disposable.Dispose();
            else disposeOnDestroy.Add(disposable);
        }

        void OnDestroy()
        {
            destroyed = true;
            var all = disposeOnDestroy.ToArray();
            disposeOnDestroy.Clear();
            foreach (var disposable in all) disposable.Dispose();
        }
    }
}
