// Replacement of UniRx: AddTo, which disposes a subscription when a component's GameObject is
// destroyed (through an ObservableDestroyTrigger on it).
using System;
using UnityEngine;
using UniRx.Triggers;

namespace UniRx
{
    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null)
            {
                disposable.Dispose();
                return disposable;
            }
            var trigger = component.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null) trigger = component.gameObject.AddComponent<ObservableDestroyTrigger>();
            trigger.AddDisposableOnDestroy(disposable);
            return disposable;
        }
    }
}
