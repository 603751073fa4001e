// Replacement of the uFrame framework: the kernel. A MonoBehaviour that, on its first frame,
// creates the container, loads every SystemLoader and sets up every service found on its object
// and its children, then tells them the kernel is loaded; the log tells each loader loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public class uFrameKernel : MonoBehaviour
    {
        private static uFrameKernel _instance;
        private static IUFrameContainer _container;
        private static IEventAggregator _eventAggregator;
        private readonly List<SystemServiceMonoBehavior> _services = new List<SystemServiceMonoBehavior>();
        private readonly List<SystemLoader> _systemLoaders = new List<SystemLoader>();
        private readonly Dictionary<string, Scene> _scenes = new Dictionary<string, Scene>();
        private bool _started;

        public static uFrameKernel Instance
        {
            get { return _instance; }
        }

        public static bool IsKernelLoaded { get; private set; }

        public static IUFrameContainer Container
        {
            get
            {
                if (_container == null)
                {
                    _container = new UFrameContainer();
                    _container.RegisterInstance<IEventAggregator>(EventAggregator, null, false);
                }
                return _container;
            }
        }

        public static IEventAggregator EventAggregator
        {
            get { return _eventAggregator ?? (_eventAggregator = new EventAggregator()); }
        }

        /// <summary>
        /// The first controller registered; any controller creates view models of every type.
        /// </summary>
        public Controller OneController
        {
            get { return Container.ResolveAll<Controller>().FirstOrDefault(); }
        }

        protected virtual void Awake()
        {
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }

        protected virtual void Start()
        {
            if (_instance != this || _started)
            {
                return;
            }
            _started = true;
            StartCoroutine(Startup());
        }

        /// <summary>
        /// The kernel destroyed (a scene change, a test's reset) is forgotten with its state.
        /// </summary>
        protected virtual void OnDestroy()
        {
            if (_instance == this)
            {
                Forget();
            }
        }

        private static void Forget()
        {
            _instance = null;
            _container = null;
            _eventAggregator = null;
            IsKernelLoaded = false;
        }

        private IEnumerator Startup()
        {
            var container = Container;
            container.RegisterInstance<uFrameKernel>(this, null, false);
            var aggregator = EventAggregator;
            aggregator.GetEvent<LoadSceneCommand>().Subscribe(new Observer<LoadSceneCommand>(c => StartCoroutine(LoadScene(c))));
            aggregator.GetEvent<UnloadSceneCommand>().Subscribe(new Observer<UnloadSceneCommand>(c => StartCoroutine(UnloadScene(c))));

            foreach (var service in GetComponentsInChildren<SystemServiceMonoBehavior>(true))
            {
                _services.Add(service);
                container.RegisterInstance(service.GetType(), service, null, false);
            }
            foreach (var loader in GetComponentsInChildren<SystemLoader>(true))
            {
                _systemLoaders.Add(loader);
                container.RegisterInstance(loader.GetType(), loader, null, false);
            }

            foreach (var loader in _systemLoaders)
            {
                container.Inject(loader);
                loader.Load();
                yield return StartCoroutine(loader.LoadAsync());
                Debug.Log("uFrame: " + loader.GetType().Name + " loaded");
            }

            foreach (var service in _services)
            {
                container.Inject(service);
            }
            foreach (var service in _services)
            {
                service.Setup();
                yield return StartCoroutine(service.SetupAsync());
            }

            IsKernelLoaded = true;
            aggregator.Publish(new SystemsLoadedEvent { Kernel = this });
            foreach (var service in _services)
            {
                service.Loaded();
            }
            aggregator.Publish(new KernelLoadedEvent { Kernel = this });
            Debug.Log("uFrame: kernel loaded (" + _systemLoaders.Count + " system loaders, " + _services.Count + " services)");
        }

        public void Publish(object eventMessage)
        {
            EventAggregator.Publish(eventMessage);
        }

        public IObservable<TEvent> OnEvent<TEvent>()
        {
            return EventAggregator.GetEvent<TEvent>();
        }

        /// <summary>
        /// Drops the container's references to engine objects that have been destroyed.
        /// </summary>
        public void ClearUnUsedInstances()
        {
            var container = Container as UFrameContainer;
            if (container != null)
            {
                container.RemoveDestroyed();
            }
        }

        /// <summary>
        /// Destroys the kernel with its loaders and services, forgets the container, the event
        /// subscriptions and the loaded state, then loads the given scene, if any.
        /// </summary>
        public static void DestroyKernel(string levelToLoad = null)
        {
            if (_instance != null)
            {
                Destroy(_instance.gameObject);
            }
            Forget();
            if (!string.IsNullOrEmpty(levelToLoad))
            {
                SceneManager.LoadScene(levelToLoad);
            }
        }

        internal static void SceneAwake(Scene scene)
        {
            if (_instance != null)
            {
                _instance._pendingScenes.Add(scene);
            }
        }

        private readonly List<Scene> _pendingScenes = new List<Scene>();

        /// <summary>
        /// Loads the scene beside the open ones; its root (a uFrame Scene behaviour), once awake,
        /// is announced with SceneLoaderEvent in state InProgress.
        /// </summary>
        private IEnumerator LoadScene(LoadSceneCommand command)
        {
            _pendingScenes.Clear();
            yield return SceneManager.LoadSceneAsync(command.SceneName, LoadSceneMode.Additive);
            var root = _pendingScenes.LastOrDefault(s => s != null);
            _pendingScenes.Clear();
            if (root != null)
            {
                _scenes[command.SceneName] = root;
            }
            Publish(new SceneLoaderEvent { Name = command.SceneName, SceneRoot = root, State = SceneState.InProgress });
        }

        /// <summary>
        /// Announces the scene with SceneLoaderEvent in state Done while its root is still there for
        /// the handlers to tell which scene goes (this stand-in destroys a scene's objects at once,
        /// where the engine does it over the next frames), then unloads it.
        /// </summary>
        private IEnumerator UnloadScene(UnloadSceneCommand command)
        {
            Scene root;
            _scenes.TryGetValue(command.SceneName, out root);
            _scenes.Remove(command.SceneName);
            Publish(new SceneLoaderEvent { Name = command.SceneName, SceneRoot = root, State = SceneState.Done });
            yield return SceneManager.UnloadSceneAsync(command.SceneName);
        }
    }
}
