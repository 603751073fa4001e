/*
 * Supplies the story subsystem's ten controllers and registers them with the container. Each
 * controller sits behind an injectable property that creates it lazily through the container on
 * first read, unless a value was injected or assigned. LoadAsync reads each property and registers
 * the result, two controllers per step with a yield between steps. Load does no work here, so all
 * registration happens in LoadAsync. The subclass StorySubSystemLoader overrides Load only to call
 * the base.
 */
using uFrame.IOC;
using uFrame.Kernel;  
using uFrame.MVVM;
using System.Collections;
using Zallero.Zip.Controllers;

public class StorySubSystemLoaderBase  : SystemLoader
{
	/// <summary>
	/// Backing fields for the controller properties below; each stays null until a value is
	/// injected, assigned or lazily created.
	/// </summary>
	CharacterStoryController _CharacterStoryController;
	PartStoryController _PartStoryController;
	CharacterStoryMenuController _CharacterStoryMenuController;
	CharacterStoryListController _CharacterStoryListController;
	SenarioStoryMenuController _SenarioStoryMenuController;
	StoryController _StoryController;
	ChapterStoryMenuController _ChapterStoryMenuController;
	ChapterController _ChapterController;
	HeroCategoryController _HeroCategoryController;
	StoryMenuController _StoryMenuController;


	#region Dependencies
	
	/// <summary>
	/// The [Inject] attribute lets the container set this property. If nothing was set, the getter
	/// creates one instance through Container.CreateInstance and caches it, so later reads and the
	/// registration in LoadAsync see the same object.
	/// </summary>
	[Inject]
	public virtual CharacterStoryController CharacterStoryController {
	    get
	    {
	       if ( _CharacterStoryController == null ) {
	           // The 'as' cast yields null if the created object is not this type, and a null
	           // field makes the next read try to create again.
	           _CharacterStoryController = Container.CreateInstance(typeof(CharacterStoryController)) as CharacterStoryController;
	       }
	       return _CharacterStoryController;
	    }
        // Assigning null clears the cache, so the next read creates a fresh controller.
        set { _CharacterStoryController = value; }
	}
	/// <summary>
	/// The remaining controller properties repeat the same inject-or-create pattern.
	/// </summary>
	[Inject]
	public virtual PartStoryController PartStoryController {
	    get
	    {
	       if ( _PartStoryController == null ) {
	           _PartStoryController = Container.CreateInstance(typeof(PartStoryController)) as PartStoryController;
	       }
	       return _PartStoryController;
	    }
        set { _PartStoryController = value; }
	}
	[Inject]
	public virtual CharacterStoryMenuController CharacterStoryMenuController {
	    get
	    {
	       if ( _CharacterStoryMenuController == null ) {
	           _CharacterStoryMenuController = Container.CreateInstance(typeof(CharacterStoryMenuController)) as CharacterStoryMenuController;
	       }
	       return _CharacterStoryMenuController;
	    }
        set { _CharacterStoryMenuController = value; }
	}
	[Inject]
	public virtual CharacterStoryListController CharacterStoryListController {
	    get
	    {
	       if ( _CharacterStoryListController == null ) {
	           _CharacterStoryListController = Container.CreateInstance(typeof(CharacterStoryListController)) as CharacterStoryListController;
	       }
	       return _CharacterStoryListController;
	    }
        set { _CharacterStoryListController = value; }
	}
	[Inject]
	public virtual SenarioStoryMenuController SenarioStoryMenuController {
	    get
	    {
	       if ( _SenarioStoryMenuController == null ) {
	           _SenarioStoryMenuController = Container.CreateInstance(typeof(SenarioStoryMenuController)) as SenarioStoryMenuController;
	       }
	       return _SenarioStoryMenuController;
	    }
        set { _SenarioStoryMenuController = value; }
	}
	[Inject]
	public virtual StoryController StoryController {
	    get
	    {
	       if ( _StoryController == null ) {
	           _StoryController = Container.CreateInstance(typeof(StoryController)) as StoryController;
	       }
	       return _StoryController;
	    }
        set { _StoryController = value; }
	}
	[Inject]
	public virtual ChapterStoryMenuController ChapterStoryMenuController {
	    get
	    {
	       if ( _ChapterStoryMenuController == null ) {
	           _ChapterStoryMenuController = Container.CreateInstance(typeof(ChapterStoryMenuController)) as ChapterStoryMenuController;
	       }
	       return _ChapterStoryMenuController;
	    }
        set { _ChapterStoryMenuController = value; }
	}
	[Inject]
	public virtual ChapterController ChapterController {
	    get
	    {
	       if ( _ChapterController == null ) {
	           _ChapterController = Container.CreateInstance(typeof(ChapterController)) as ChapterController;
	       }
	       return _ChapterController;
	    }
        set { _ChapterController = value; }
	}
	[Inject]
	public virtual HeroCategoryController HeroCategoryController {
	    get
	    {
	       if ( _HeroCategoryController == null ) {
	           _HeroCategoryController = Container.CreateInstance(typeof(HeroCategoryController)) as HeroCategoryController;
	       }
	       return _HeroCategoryController;
	    }
        set { _HeroCategoryController = value; }
	}
	[Inject]
	public virtual StoryMenuController StoryMenuController {
	    get
	    {
	       if ( _StoryMenuController == null ) {
	           _StoryMenuController = Container.CreateInstance(typeof(StoryMenuController)) as StoryMenuController;
	       }
	       return _StoryMenuController;
	    }
        set { _StoryMenuController = value; }
	}
	#endregion
	/// <summary>
	/// The synchronous load is empty; this subsystem registers its controllers only in LoadAsync.
	/// </summary>
	public override void Load()
    {
    }

    public override IEnumerator LoadAsync()
    {
        // The first yield defers all registration by one step of the enumerator.
        yield return null;
        // Reading the property creates the controller if it was not injected, then hands that
        // instance to the container under its controller type.
        Container.RegisterController<CharacterStoryController>(this.CharacterStoryController);
        Container.RegisterController<PartStoryController>(this.PartStoryController);
        // The yields between pairs spread the ten registrations across several steps of the
        // caller's iteration.
        yield return null;
        Container.RegisterController<CharacterStoryMenuController>(this.CharacterStoryMenuController);
        Container.RegisterController<CharacterStoryListController>(this.CharacterStoryListController);
        yield return null;
        Container.RegisterController<SenarioStoryMenuController>(this.SenarioStoryMenuController);
        Container.RegisterController<StoryController>(this.StoryController);
        yield return null;
        Container.RegisterController<ChapterStoryMenuController>(this.ChapterStoryMenuController);
        Container.RegisterController<ChapterController>(this.ChapterController);
        yield return null;
        Container.RegisterController<HeroCategoryController>(this.HeroCategoryController);
        Container.RegisterController<StoryMenuController>(this.StoryMenuController);
        // A final yield follows the last pair before the enumerator finishes.
        yield return null;
    }
} 
/// <summary>
/// Concrete loader that keeps all base behaviour; its Load override only calls the empty base Load.
/// </summary>
public class StorySubSystemLoader : StorySubSystemLoaderBase
{
    public override void Load()
    {
        base.Load();
    }
}
