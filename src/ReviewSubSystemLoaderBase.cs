/*
 * Supplies the seven review controllers to the dependency container. Each controller property
 * returns the instance the container injected, if any. Otherwise it creates one through the
 * container on first read and keeps it. The synchronous Load does nothing. LoadAsync reads each
 * property, which forces creation where needed, and registers the controllers in four steps
 * separated by yields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;

/// <summary>
/// ANY SCRIPT CHANGES MADE IN THIS FILE WILL BE LOST
/// </summary>
public partial class ReviewSubSystemLoaderBase : SystemLoader
{
    /// <summary>
    /// Each backing field stays null until the container injects a value or the matching getter
    /// creates one.
    /// </summary>
    private ReviewMonsterDetailController _ReviewMonsterDetailController;

    private ReviewBattleController _ReviewBattleController;

    private ReviewMotionController _ReviewMotionController;

    private GameResourceController _GameResourceController;

    private ReviewHomeController _ReviewHomeController;

    private ReviewCommonEffectController _ReviewCommonEffectController;

    private ReviewHeroesController _ReviewHeroesController;

    /// <summary>
    /// The Inject attribute lets the container assign an instance through the setter. The getter
    /// creates one only when nothing was assigned.
    /// </summary>
    [uFrame.IOC.Inject]
    public virtual ReviewMonsterDetailController ReviewMonsterDetailController
    {
        get
        {
            // Lazy creation: the first read with nothing injected builds the controller through
            // the container with no constructor arguments, and later reads return that same
            // object.
            if (_ReviewMonsterDetailController == null)
            {
                // The as cast gives null if the created object is not this controller type. The
                // next read then tries to create it again.
                _ReviewMonsterDetailController = Container.CreateInstance(typeof(ReviewMonsterDetailController), new object[0]) as ReviewMonsterDetailController;
            }
            return _ReviewMonsterDetailController;
        }
        set
        {
            // Assigning null here makes the next read create a fresh instance.
            _ReviewMonsterDetailController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual ReviewBattleController ReviewBattleController
    {
        get
        {
            if (_ReviewBattleController == null)
            {
                // Same lazy pattern as the detail controller, and likewise for each property
                // below.
                _ReviewBattleController = Container.CreateInstance(typeof(ReviewBattleController), new object[0]) as ReviewBattleController;
            }
            return _ReviewBattleController;
        }
        set
        {
            _ReviewBattleController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual ReviewMotionController ReviewMotionController
    {
        get
        {
            if (_ReviewMotionController == null)
            {
                _ReviewMotionController = Container.CreateInstance(typeof(ReviewMotionController), new object[0]) as ReviewMotionController;
            }
            return _ReviewMotionController;
        }
        set
        {
            _ReviewMotionController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual GameResourceController GameResourceController
    {
        get
        {
            if (_GameResourceController == null)
            {
                _GameResourceController = Container.CreateInstance(typeof(GameResourceController), new object[0]) as GameResourceController;
            }
            return _GameResourceController;
        }
        set
        {
            _GameResourceController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual ReviewHomeController ReviewHomeController
    {
        get
        {
            if (_ReviewHomeController == null)
            {
                _ReviewHomeController = Container.CreateInstance(typeof(ReviewHomeController), new object[0]) as ReviewHomeController;
            }
            return _ReviewHomeController;
        }
        set
        {
            _ReviewHomeController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual ReviewCommonEffectController ReviewCommonEffectController
    {
        get
        {
            if (_ReviewCommonEffectController == null)
            {
                _ReviewCommonEffectController = Container.CreateInstance(typeof(ReviewCommonEffectController), new object[0]) as ReviewCommonEffectController;
            }
            return _ReviewCommonEffectController;
        }
        set
        {
            _ReviewCommonEffectController = value;
        }
    }

    [uFrame.IOC.Inject]
    public virtual ReviewHeroesController ReviewHeroesController
    {
        get
        {
            if (_ReviewHeroesController == null)
            {
                _ReviewHeroesController = Container.CreateInstance(typeof(ReviewHeroesController), new object[0]) as ReviewHeroesController;
            }
            return _ReviewHeroesController;
        }
        set
        {
            _ReviewHeroesController = value;
        }
    }

    /// <summary>
    /// Left empty, so all registration happens in LoadAsync.
    /// </summary>
    public override void Load()
    {
    }

    /// <summary>
    /// Registration order: detail and battle, then motion and resource, then home and common
    /// effect, and finally heroes.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
        // This yield comes before any registration, so even the first pair waits for the
        // enumerator to be resumed.
        yield return null;

        // Reading the property here creates the controller if none was injected, so the registered
        // instance is the same one the property returns later.
        Container.RegisterController<ReviewMonsterDetailController>(this.ReviewMonsterDetailController);

        Container.RegisterController<ReviewBattleController>(this.ReviewBattleController);

        yield return null;

        Container.RegisterController<ReviewMotionController>(this.ReviewMotionController);

        Container.RegisterController<GameResourceController>(this.GameResourceController);

        yield return null;

        Container.RegisterController<ReviewHomeController>(this.ReviewHomeController);

        Container.RegisterController<ReviewCommonEffectController>(this.ReviewCommonEffectController);

        yield return null;

        // The heroes controller is registered alone, after the final yield.
        Container.RegisterController<ReviewHeroesController>(this.ReviewHeroesController);
    }
}
