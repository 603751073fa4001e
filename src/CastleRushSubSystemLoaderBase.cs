/*
 * Holds eleven controller instances and registers each one with the loader's Container. Every
 * controller has an injectable property that, if still null when read, creates the controller
 * through Container.CreateInstance and caches it. LoadAsync reads each property in turn and passes
 * the result to Container.RegisterController, spreading the work over several enumerator steps
 * with yield return null. Load does nothing, so the controllers are registered only when LoadAsync
 * is driven to its end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;

public class CastleRushSubSystemLoaderBase : SystemLoader
{

    /// <summary>
    /// These are the backing fields for the eleven controllers. Each stays null until it is
    /// injected through its setter or created on the first read of its getter.
    /// </summary>
    private CastleRushRankInfoPopupController _CastleRushRankInfoPopupController;

    private CastleRushRewardInfoPopupController _CastleRushRewardInfoPopupController;

    private CastleRushRankScoreController _CastleRushRankScoreController;

    private CastleRushScreenController _CastleRushScreenController;

    private CastleRushRankPointController _CastleRushRankPointController;

    private CastleRushMemberRankController _CastleRushMemberRankController;

    private RewardPackageChildController _RewardPackageChildController;

    private CastleRushGuildRankController _CastleRushGuildRankController;

    private SevenKnightPointPopupController _SevenKnightPointPopupController;

    private CastleRushTopPopupController _CastleRushTopPopupController;

    private CastleRushRewardItemController _CastleRushRewardItemController;

    /// <summary>
    /// The property is marked for injection, so the container can fill it through the setter. If
    /// nothing has, the getter creates an instance with no constructor arguments and caches it, and
    /// later reads return that same instance.
    /// </summary>
    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushRankInfoPopupController CastleRushRankInfoPopupController
    {
        get
        {
            // This null check makes creation lazy and one-time. Setting the property to null makes
            // the next read create a fresh controller.
            if ((_CastleRushRankInfoPopupController == null))
            {
                // The as cast yields null instead of throwing if CreateInstance returns another
                // type. The field then stays null, and the next read tries again.
                _CastleRushRankInfoPopupController = (Container.CreateInstance(typeof(CastleRushRankInfoPopupController), new object[0]) as CastleRushRankInfoPopupController);
            }
            return _CastleRushRankInfoPopupController;
        }
        set
        {
            _CastleRushRankInfoPopupController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushRewardInfoPopupController CastleRushRewardInfoPopupController
    {
        get
        {
            if ((_CastleRushRewardInfoPopupController == null))
            {
                _CastleRushRewardInfoPopupController = (Container.CreateInstance(typeof(CastleRushRewardInfoPopupController), new object[0]) as CastleRushRewardInfoPopupController);
            }
            return _CastleRushRewardInfoPopupController;
        }
        set
        {
            _CastleRushRewardInfoPopupController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushRankScoreController CastleRushRankScoreController
    {
        get
        {
            if ((_CastleRushRankScoreController == null))
            {
                _CastleRushRankScoreController = (Container.CreateInstance(typeof(CastleRushRankScoreController), new object[0]) as CastleRushRankScoreController);
            }
            return _CastleRushRankScoreController;
        }
        set
        {
            _CastleRushRankScoreController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushScreenController CastleRushScreenController
    {
        get
        {
            if ((_CastleRushScreenController == null))
            {
                _CastleRushScreenController = (Container.CreateInstance(typeof(CastleRushScreenController), new object[0]) as CastleRushScreenController);
            }
            return _CastleRushScreenController;
        }
        set
        {
            _CastleRushScreenController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushRankPointController CastleRushRankPointController
    {
        get
        {
            if ((_CastleRushRankPointController == null))
            {
                _CastleRushRankPointController = (Container.CreateInstance(typeof(CastleRushRankPointController), new object[0]) as CastleRushRankPointController);
            }
            return _CastleRushRankPointController;
        }
        set
        {
            _CastleRushRankPointController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushMemberRankController CastleRushMemberRankController
    {
        get
        {
            if ((_CastleRushMemberRankController == null))
            {
                _CastleRushMemberRankController = (Container.CreateInstance(typeof(CastleRushMemberRankController), new object[0]) as CastleRushMemberRankController);
            }
            return _CastleRushMemberRankController;
        }
        set
        {
            _CastleRushMemberRankController = value;
        }
    }

    /// <summary>
    /// RewardPackageChildController and SevenKnightPointPopupController follow the same lazy,
    /// injectable pattern even though they lack the CastleRush prefix, and this loader registers
    /// them too.
    /// </summary>
    [uFrame.IOC.InjectAttribute]
    public virtual RewardPackageChildController RewardPackageChildController
    {
        get
        {
            if ((_RewardPackageChildController == null))
            {
                _RewardPackageChildController = (Container.CreateInstance(typeof(RewardPackageChildController), new object[0]) as RewardPackageChildController);
            }
            return _RewardPackageChildController;
        }
        set
        {
            _RewardPackageChildController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushGuildRankController CastleRushGuildRankController
    {
        get
        {
            if ((_CastleRushGuildRankController == null))
            {
                _CastleRushGuildRankController = (Container.CreateInstance(typeof(CastleRushGuildRankController), new object[0]) as CastleRushGuildRankController);
            }
            return _CastleRushGuildRankController;
        }
        set
        {
            _CastleRushGuildRankController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual SevenKnightPointPopupController SevenKnightPointPopupController
    {
        get
        {
            if ((_SevenKnightPointPopupController == null))
            {
                _SevenKnightPointPopupController = (Container.CreateInstance(typeof(SevenKnightPointPopupController), new object[0]) as SevenKnightPointPopupController);
            }
            return _SevenKnightPointPopupController;
        }
        set
        {
            _SevenKnightPointPopupController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushTopPopupController CastleRushTopPopupController
    {
        get
        {
            if ((_CastleRushTopPopupController == null))
            {
                _CastleRushTopPopupController = (Container.CreateInstance(typeof(CastleRushTopPopupController), new object[0]) as CastleRushTopPopupController);
            }
            return _CastleRushTopPopupController;
        }
        set
        {
            _CastleRushTopPopupController = value;
        }
    }

    [uFrame.IOC.InjectAttribute]
    public virtual CastleRushRewardItemController CastleRushRewardItemController
    {
        get
        {
            if ((_CastleRushRewardItemController == null))
            {
                _CastleRushRewardItemController = (Container.CreateInstance(typeof(CastleRushRewardItemController), new object[0]) as CastleRushRewardItemController);
            }
            return _CastleRushRewardItemController;
        }
        set
        {
            _CastleRushRewardItemController = value;
        }
    }

    /// <summary>
    /// This has an empty body: all registration happens in LoadAsync, so a subclass that calls
    /// base.Load gains nothing from it.
    /// </summary>
    public override void Load()
    {
    }

    /// <summary>
    /// Registers the controllers in pairs, yielding null before each pair. Traced: the first
    /// MoveNext registers nothing and yields; the next five each register two controllers and
    /// yield; the seventh registers CastleRushRewardItemController and returns false. That makes
    /// seven MoveNext calls for eleven registrations.
    /// </summary>
    public override System.Collections.IEnumerator LoadAsync()
    {
        // Nothing is registered before this first yield, so a caller that stops after one step has
        // no controllers from this loader.
        yield return null;
        // Reading the property here, not the field, is what creates the controller when injection
        // left it null.
        Container.RegisterController<CastleRushRankInfoPopupController>(this.CastleRushRankInfoPopupController);
        Container.RegisterController<CastleRushRewardInfoPopupController>(this.CastleRushRewardInfoPopupController);
        yield return null;
        Container.RegisterController<CastleRushRankScoreController>(this.CastleRushRankScoreController);
        Container.RegisterController<CastleRushScreenController>(this.CastleRushScreenController);
        yield return null;
        Container.RegisterController<CastleRushRankPointController>(this.CastleRushRankPointController);
        Container.RegisterController<CastleRushMemberRankController>(this.CastleRushMemberRankController);
        yield return null;
        Container.RegisterController<RewardPackageChildController>(this.RewardPackageChildController);
        Container.RegisterController<CastleRushGuildRankController>(this.CastleRushGuildRankController);
        yield return null;
        Container.RegisterController<SevenKnightPointPopupController>(this.SevenKnightPointPopupController);
        Container.RegisterController<CastleRushTopPopupController>(this.CastleRushTopPopupController);
        yield return null;
        // This is registered alone after the sixth yield, with no yield after it, so the
        // enumerator finishes in the same step.
        Container.RegisterController<CastleRushRewardItemController>(this.CastleRushRewardItemController);
    }
}
