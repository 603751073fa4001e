/*
 * Supplies the reward subsystem's eight controllers to the dependency container. Each controller
 * property returns an injected instance, or on first read asks the container to create one and
 * caches it in its backing field. LoadAsync reads those properties and registers each controller
 * with the container two at a time, yielding between pairs. The synchronous Load does nothing.
 */
using System.Collections;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UnityEngine;

public class RewardSubSystemLoaderBase : SystemLoader
{
    private RewardPackageController _RewardPackageController;
    private RewardController _RewardController;
    private LoginRewardDetailController _LoginRewardDetailController;
    private LoginRewardMenuController _LoginRewardMenuController;
    private LoginDayController _LoginDayController;
    private LoginEventRewardController _LoginEventRewardController;
    private LoginDayEventController _LoginDayEventController;
    private ShowItemRewardController _ShowItemRewardController;

    /// <summary>
    /// Returns the injected controller if one was set; otherwise the first read creates one through
    /// the container and stores it, so later reads and the registration reuse that same instance.
    /// Every controller property below follows this pattern.
    /// </summary>
    [Inject]
    public virtual RewardPackageController RewardPackageController { get { return _RewardPackageController ?? (_RewardPackageController = Container.CreateInstance(typeof(RewardPackageController)) as RewardPackageController); } set { _RewardPackageController = value; } }


    [Inject]
    public virtual RewardController RewardController { get { return _RewardController ?? (_RewardController = Container.CreateInstance(typeof(RewardController)) as RewardController); } set { _RewardController = value; } }


    [Inject]
    public virtual LoginRewardDetailController LoginRewardDetailController { get { return _LoginRewardDetailController ?? (_LoginRewardDetailController = Container.CreateInstance(typeof(LoginRewardDetailController)) as LoginRewardDetailController); } set { _LoginRewardDetailController = value; } }


    [Inject]
    public virtual LoginRewardMenuController LoginRewardMenuController { get { return _LoginRewardMenuController ?? (_LoginRewardMenuController = Container.CreateInstance(typeof(LoginRewardMenuController)) as LoginRewardMenuController); } set { _LoginRewardMenuController = value; } }


    [Inject]
    public virtual LoginDayController LoginDayController { get { return _LoginDayController ?? (_LoginDayController = Container.CreateInstance(typeof(LoginDayController)) as LoginDayController); } set { _LoginDayController = value; } }


    [Inject]
    public virtual LoginEventRewardController LoginEventRewardController { get { return _LoginEventRewardController ?? (_LoginEventRewardController = Container.CreateInstance(typeof(LoginEventRewardController)) as LoginEventRewardController); } set { _LoginEventRewardController = value; } }


    [Inject]
    public virtual LoginDayEventController LoginDayEventController { get { return _LoginDayEventController ?? (_LoginDayEventController = Container.CreateInstance(typeof(LoginDayEventController)) as LoginDayEventController); } set { _LoginDayEventController = value; } }

    /// <summary>
    /// Because of the null-coalescing read, setting this to null means the next read creates a
    /// fresh container instance.
    /// </summary>
    [Inject]
    public virtual ShowItemRewardController ShowItemRewardController { get { return _ShowItemRewardController ?? (_ShowItemRewardController = Container.CreateInstance(typeof(ShowItemRewardController)) as ShowItemRewardController); } set { _ShowItemRewardController = value; } }

    /// <summary>
    /// Does nothing, because all registration happens in LoadAsync.
    /// </summary>
    public override void Load()
    {
    }

    /// <summary>
    /// Runs as a coroutine: it yields once before any registration and again between pairs, so the
    /// eight registrations are spread over four resumes.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
        yield return null;
        // Reading the property here triggers lazy creation when nothing was injected.
        Container.RegisterController<RewardPackageController>(RewardPackageController);
        Container.RegisterController<RewardController>(RewardController);
        yield return null;
        Container.RegisterController<LoginRewardDetailController>(LoginRewardDetailController);
        Container.RegisterController<LoginRewardMenuController>(LoginRewardMenuController);
        yield return null;
        Container.RegisterController<LoginDayController>(LoginDayController);
        Container.RegisterController<LoginEventRewardController>(LoginEventRewardController);
        yield return null;
        Container.RegisterController<LoginDayEventController>(LoginDayEventController);
        Container.RegisterController<ShowItemRewardController>(ShowItemRewardController);
    }
}
