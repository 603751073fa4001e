/*
 * Registers twelve animation-related controllers with the uFrame container while systems load.
 * Each controller sits behind an [Inject] property whose getter creates one through
 * Container.CreateInstance if nothing has been assigned yet, so an injected or set value is used
 * as is, and otherwise a new instance is made the first time the property is read. Load does
 * nothing. LoadAsync does the work: it reads each property, which triggers that lazy creation, and
 * passes the result to Container.RegisterController. The twelve registrations go in six pairs,
 * with a yield before, between and after the pairs.
 */
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;

public class AnimationSubSystemLoaderBase : SystemLoader
{
	/// <summary>
	/// Backing fields for the injectable properties below. Each one stays null until the container
	/// injects a value, a setter runs, or its getter creates an instance.
	/// </summary>
	private GachaNewMultiEquipAnimController _GachaNewMultiEquipAnimController;

	private StrengThenController _StrengThenController;

	private GachaNewEquipAnimController _GachaNewEquipAnimController;

	private ShowNewEquipAnimController _ShowNewEquipAnimController;

	private CharFusionController _CharFusionController;

	private SoulStrengThenController _SoulStrengThenController;

	private GachaNewMultiHeroAnimController _GachaNewMultiHeroAnimController;

	private ShowNewHeroController _ShowNewHeroController;

	private GachaAnimationController _GachaAnimationController;

	private GachaHeroAnimController _GachaHeroAnimController;

	private StrengThenEquipController _StrengThenEquipController;

	private GachaNewHeroAnimController _GachaNewHeroAnimController;

	/// <summary>
	/// All twelve properties follow this same pattern: [Inject] lets the container fill them, the
	/// getter creates an instance on demand, and the setter stores whatever it is given, including
	/// null.
	/// </summary>
	[Inject]
	public virtual GachaNewMultiEquipAnimController GachaNewMultiEquipAnimController
	{
		get
		{
			// A null field means nothing has been injected or set, so the getter builds one.
			// Setting the property to null makes the next read create a new instance.
			if (_GachaNewMultiEquipAnimController == null)
			{
				// The `as` cast yields null rather than throwing if CreateInstance returns
				// something of another type, and that null would then be built again on the next
				// read.
				_GachaNewMultiEquipAnimController=  Container.CreateInstance(typeof (GachaNewMultiEquipAnimController)) as GachaNewMultiEquipAnimController;
			}
			return this._GachaNewMultiEquipAnimController;
		}
		
		// Assigning here replaces any lazily created instance. The registration in LoadAsync reads
		// the property, so it registers whatever the property holds at that moment.
		set
		{
			_GachaNewMultiEquipAnimController = value;
		}
		
	}

	[Inject]
	public virtual StrengThenController StrengThenController
	{
		get
		{
			if (_StrengThenController == null)
			{
				_StrengThenController=  Container.CreateInstance(typeof (StrengThenController)) as StrengThenController;
			}
			return this._StrengThenController;
		}
		
		set
		{
			_StrengThenController = value;
		}
		
	}

	[Inject]
	public virtual GachaNewEquipAnimController GachaNewEquipAnimController
	{
		get
		{
			if (_GachaNewEquipAnimController == null)
			{
				_GachaNewEquipAnimController=  Container.CreateInstance(typeof (GachaNewEquipAnimController)) as GachaNewEquipAnimController;
			}
			return this._GachaNewEquipAnimController;
		}
		
		set
		{
			_GachaNewEquipAnimController = value;
		}
		
	}

	[Inject]
	public virtual ShowNewEquipAnimController ShowNewEquipAnimController
	{
		get
		{
			if (_ShowNewEquipAnimController == null)
			{
				_ShowNewEquipAnimController=  Container.CreateInstance(typeof (ShowNewEquipAnimController)) as ShowNewEquipAnimController;
			}
			return this._ShowNewEquipAnimController;
		}
		
		set
		{
			_ShowNewEquipAnimController = value;
		}
		
	}

	[Inject]
	public virtual CharFusionController CharFusionController
	{
		get
		{
			if (_CharFusionController == null)
			{
				_CharFusionController=  Container.CreateInstance(typeof (CharFusionController)) as CharFusionController;
			}
			return this._CharFusionController;
		}
		
		set
		{
			_CharFusionController = value;
		}
		
	}

	[Inject]
	public virtual SoulStrengThenController SoulStrengThenController
	{
		get
		{
			if (_SoulStrengThenController == null)
			{
				_SoulStrengThenController=  Container.CreateInstance(typeof (SoulStrengThenController)) as SoulStrengThenController;
			}
			return this._SoulStrengThenController;
		}
		
		set
		{
			_SoulStrengThenController = value;
		}
		
	}

	[Inject]
	public virtual GachaNewMultiHeroAnimController GachaNewMultiHeroAnimController
	{
		get
		{
			if (_GachaNewMultiHeroAnimController == null)
			{
				_GachaNewMultiHeroAnimController=  Container.CreateInstance(typeof (GachaNewMultiHeroAnimController)) as GachaNewMultiHeroAnimController;
			}
			return this._GachaNewMultiHeroAnimController;
		}
		
		set
		{
			_GachaNewMultiHeroAnimController = value;
		}
		
	}

	[Inject]
	public virtual ShowNewHeroController ShowNewHeroController
	{
		get
		{
			if (_ShowNewHeroController == null)
			{
				_ShowNewHeroController=  Container.CreateInstance(typeof (ShowNewHeroController)) as ShowNewHeroController;
			}
			return this._ShowNewHeroController;
		}
		
		set
		{
			_ShowNewHeroController = value;
		}
		
	}

	[Inject]
	public virtual GachaAnimationController GachaAnimationController
	{
		get
		{
			if (_GachaAnimationController == null)
			{
				_GachaAnimationController=  Container.CreateInstance(typeof (GachaAnimationController)) as GachaAnimationController;
			}
			return this._GachaAnimationController;
		}
		
		set
		{
			_GachaAnimationController = value;
		}
		
	}

	[Inject]
	public virtual GachaHeroAnimController GachaHeroAnimController
	{
		get
		{
			if (_GachaHeroAnimController == null)
			{
				_GachaHeroAnimController=  Container.CreateInstance(typeof (GachaHeroAnimController)) as GachaHeroAnimController;
			}
			return this._GachaHeroAnimController;
		}
		
		set
		{
			_GachaHeroAnimController = value;
		}
		
	}

	[Inject]
	public virtual StrengThenEquipController StrengThenEquipController
	{
		get
		{
			if (_StrengThenEquipController == null)
			{
				_StrengThenEquipController=  Container.CreateInstance(typeof (StrengThenEquipController)) as StrengThenEquipController;
			}
			return this._StrengThenEquipController;
		}
		
		set
		{
			_StrengThenEquipController = value;
		}
		
	}

	[Inject]
	public virtual GachaNewHeroAnimController GachaNewHeroAnimController
	{
		get
		{
			if (_GachaNewHeroAnimController == null)
			{
				_GachaNewHeroAnimController=  Container.CreateInstance(typeof (GachaNewHeroAnimController)) as GachaNewHeroAnimController;
			}
			return this._GachaNewHeroAnimController;
		}
		
		set
		{
			_GachaNewHeroAnimController = value;
		}
		
	}

	/// <summary>
	/// Left empty on purpose in this class. Registration happens only in LoadAsync.
	/// </summary>
	public override void Load()
	{
	}

	/// <summary>
	/// Enumerator-based loading: every yield return null hands control back to whatever is
	/// iterating, so the work is spread over seven steps with two registrations between each pair
	/// of yields.
	/// </summary>
	public override IEnumerator LoadAsync()
	{
		// Yields once before any work, so the first registration happens only on the second step
		// of iteration.
		yield return null;
		// Reading this.GachaNewMultiEquipAnimController creates the controller if needed, so after
		// this line the controller is both built and registered.
		Container.RegisterController(this.GachaNewMultiEquipAnimController);
		Container.RegisterController(this.StrengThenController);
		yield return null;
		Container.RegisterController(this.GachaNewEquipAnimController);
		Container.RegisterController(this.ShowNewEquipAnimController);
		yield return null;
		Container.RegisterController(this.CharFusionController);
		Container.RegisterController(this.SoulStrengThenController);
		yield return null;
		Container.RegisterController(this.GachaNewMultiHeroAnimController);
		Container.RegisterController(this.ShowNewHeroController);
		yield return null;
		Container.RegisterController(this.GachaAnimationController);
		Container.RegisterController(this.GachaHeroAnimController);
		yield return null;
		Container.RegisterController(this.StrengThenEquipController);
		Container.RegisterController(this.GachaNewHeroAnimController);
		// The last yield comes after the final pair, so iteration only ends once all twelve
		// controllers are registered.
		yield return null;
	}
}
