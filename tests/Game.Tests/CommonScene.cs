using System;
using System.Linq;
using System.Reflection;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    // The common scene's part that the screens and popups open into, as the Player builds it: the
    // audio manager, the kernel with the layer loader and the given loaders (unless one is loaded
    // already), the home and widget managers' view models, and the layer manager's view with its
    // layers and covers.
    internal static class CommonScene
    {
        public static LayerManagerViewModel Build(params Type[] loaders)
        {
            var audio = new GameObject("AudioManager");
            audio.SetActive(false);
            audio.AddComponent<AudioManager>().Mixer = new UnityEngine.Audio.AudioMixer();
            audio.SetActive(true);

            if (!uFrameKernel.IsKernelLoaded)
            {
                var kernel = new GameObject("Kernel");
                kernel.SetActive(false);
                kernel.AddComponent<uFrameKernel>();
                foreach (var loader in loaders.Prepend(typeof(LayerSubSystemLoader)))
                    kernel.AddComponent(loader);
                kernel.SetActive(true);
                TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);
            }
            MVVMKernelExtensions.CreateViewModel<HomeManagerViewModel>(null, "HomeManager");
            MVVMKernelExtensions.CreateViewModel<WidgetManagerViewModel>(null, "WidgetManager");

            var layer = new GameObject("LayerManager", typeof(RectTransform));
            layer.SetActive(false);
            var view = layer.AddComponent<LayerManagerView>();
            view._ScreenLayer = Child(layer, "ScreenLayer").transform;
            view._PopupLayer = Child(layer, "PopupLayer").transform;
            view._SystemLayer = Child(layer, "SystemLayer").transform;
            view._TransPopupCover = Child(layer, "PopupCover").transform;
            view._CanvasPopupCover = view._TransPopupCover.gameObject.AddComponent<Canvas>();
            view._TransSystemCover = Child(layer, "SystemCover").transform;
            layer.SetActive(true);
            TestSupport.RunUntil(() => view.ViewModelObject != null);
            return (LayerManagerViewModel)view.ViewModelObject;
        }

        /// <summary>Master data rows, as the master sync stores them: each a model name, an id and its JSON.</summary>
        public static void PutMaster(params (string model, long id, string json)[] rows)
        {
            int stored = 0;
            foreach (var row in rows)
                DataService<long, MasterData>.Instance.Put(row.model, row.id, (System.Collections.Generic.Dictionary<string, object>)MiniJSON.Json.Deserialize(row.json), o => stored++);
            TestSupport.RunUntil(() => stored == rows.Length);
        }

        /// <summary>The active view of that type, once shown (null while none is).</summary>
        public static T Shown<T>() where T : Component
        {
            var view = UnityEngine.Object.FindObjectOfType<T>();
            return view != null && view.gameObject.activeInHierarchy ? view : null;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }
    }
}
