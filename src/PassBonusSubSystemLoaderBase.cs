/*
 * Registers the four pass-bonus controllers with the container. PassBonusSubSystemLoader.Load only
 * calls the base Load, which is empty, so registration happens in LoadAsync. LoadAsync yields null
 * once before the first pair of controllers, once between the two pairs, and once after the second
 * pair.
 */
using System.Collections;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM;

public class PassBonusSubSystemLoader : PassBonusSubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
public class PassBonusSubSystemLoaderBase :SystemLoader
{
    public PassBonusSubSystemLoaderBase() : base()
    {
    }

	private PassBonusBuyController _PassBonusBuyController;
	private PassBonusEndController _PassBonusEndController;
	private PassBonusRewardController _PassBonusRewardController;
	private PassBonusBuySuccessController _PassBonusBuySuccessController;

	[Inject]
	public virtual PassBonusBuyController PassBonusBuyController
	{
		get
		{
			// Each controller property is marked for injection. On first read with nothing
			// injected, it creates the controller through Container.CreateInstance and caches it,
			// so later reads and the registration in LoadAsync use the same instance. Assigning
			// null through the setter makes the next read create a new one.
			if(_PassBonusBuyController == null)
			{
				_PassBonusBuyController = Container.CreateInstance(typeof(PassBonusBuyController)) as PassBonusBuyController;
			}
			
			return _PassBonusBuyController;
		}
		set
		{
			_PassBonusBuyController = value;
		}
	}
	[Inject]
	public virtual PassBonusEndController PassBonusEndController
	{
		get
		{
			if(_PassBonusEndController == null)
			{
				_PassBonusEndController = Container.CreateInstance(typeof(PassBonusEndController)) as PassBonusEndController;
			}
			
			return _PassBonusEndController;
		}
		set
		{
			_PassBonusEndController = value;
		}
	}
	[Inject]
	public virtual PassBonusRewardController PassBonusRewardController
	{
		get
		{
			if(_PassBonusRewardController == null)
			{
				_PassBonusRewardController = Container.CreateInstance(typeof(PassBonusRewardController)) as PassBonusRewardController;
			}
			
			return _PassBonusRewardController;
		}
		set
		{
			_PassBonusRewardController = value;
		}
	}
	[Inject]
	public virtual PassBonusBuySuccessController PassBonusBuySuccessController
	{
		get
		{
			if(_PassBonusBuySuccessController == null)
			{
				_PassBonusBuySuccessController = Container.CreateInstance(typeof(PassBonusBuySuccessController)) as PassBonusBuySuccessController;
			}
			
			return _PassBonusBuySuccessController;
		}
		set
		{
			_PassBonusBuySuccessController = value;
		}
	}

    public override void Load()
    {
    }

    /// <summary>
    /// Each property read here creates its controller if needed, so registration never receives
    /// null unless CreateInstance returns something that is not that controller type.
    /// </summary>
    public override IEnumerator LoadAsync()
    {
        yield return null;
        
        //Register Controllers
        Container.RegisterController<PassBonusBuyController>(this.PassBonusBuyController);
        Container.RegisterController<PassBonusEndController>(this.PassBonusEndController);
        
        yield return null;
        
        Container.RegisterController<PassBonusRewardController>(this.PassBonusRewardController);
        Container.RegisterController<PassBonusBuySuccessController>(this.PassBonusBuySuccessController);
        
        yield return null;
    }
}
