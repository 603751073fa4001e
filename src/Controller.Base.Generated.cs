/*
 * Base controllers connect each view model's commands to methods that derived classes can
 * override. Initialize runs the parent's setup first, then a per-type method that assigns handler
 * delegates to the view model's command Action slots. When a command fires, its handler casts the
 * command's Sender back to the view model type and forwards it to an empty virtual hook that the
 * partial classes override. CreateEmpty builds a fresh view model of the matching type from an
 * empty string. The HeroSkinIconForSale and SkinBox controllers derive from other game
 * controllers, so their wiring runs on top of their parents' setup.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;


public partial class HeroSkinIconControllerBase : Controller {
    public HeroSkinIconControllerBase()
    {
    }
    /// <summary>
    /// The explicit cast throws InvalidCastException if another view model type is passed, and
    /// base.Initialize runs first so the parent's setup precedes command wiring.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
    	base.Initialize(viewModel);
        this.InitializeHeroSkinIcon((HeroSkinIconViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new HeroSkinIconViewModel(string.Empty);
    }
    public virtual void InitializeHeroSkinIcon(HeroSkinIconViewModel viewModel)
    {
        // Assigning Action replaces any earlier delegate instead of adding one, so running this
        // twice still leaves one handler per command.
        viewModel.OnClickOnItem.Action =  OnClickOnItemHandler;
        viewModel.InitHeroSkinIcon.Action =  InitHeroSkinIconHandler;
    }
    
    /// <summary>
    /// Empty hook reached through InitHeroSkinIconHandler; overrides supply the behavior.
    /// </summary>
    public virtual void InitHeroSkinIcon(HeroSkinIconViewModel viewModel)
    {
    	
    }
    
    public virtual void OnClickOnItemHandler(OnClickOnItemCommand command)
    {
    	// Sender is cast with as, so a sender of another type reaches OnClickOnItem as null
    	// instead of throwing.
    	OnClickOnItem(command.Sender as HeroSkinIconViewModel, command);
    }
    
    public virtual void InitHeroSkinIconHandler(InitHeroSkinIconCommand command)
    {
    	InitHeroSkinIcon(command.Sender as HeroSkinIconViewModel);
    }
    
    public virtual void OnClickOnItem(HeroSkinIconViewModel viewModel, OnClickOnItemCommand arg)
    {
        
    }
    
}
public partial class HeroSkinIconForSaleControllerBase : HeroSkinIconController {
    public HeroSkinIconForSaleControllerBase()
    {
    }
    /// <summary>
    /// base.Initialize goes through HeroSkinIconController's chain, which casts the same object to
    /// HeroSkinIconViewModel and wires its click and init commands before the for-sale setup runs,
    /// so a for-sale view model must also be a HeroSkinIconViewModel.
    /// </summary>
    public override void Initialize(ViewModel viewModel)
    {
    	base.Initialize(viewModel);
        this.InitializeHeroSkinIconForSale((HeroSkinIconForSaleViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new HeroSkinIconForSaleViewModel(string.Empty);
    }
    public virtual void InitializeHeroSkinIconForSale(HeroSkinIconForSaleViewModel viewModel)
    {
    }
    
}
public partial class SkinBoxControllerBase : HeroBoxContainerController {
    public SkinBoxControllerBase()
    {
    }
    public override void Initialize(ViewModel viewModel)
    {
    	// HeroBoxContainerController's initialization runs before OpenSkinRoom is wired.
    	base.Initialize(viewModel);
        this.InitializeSkinBox((SkinBoxViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new SkinBoxViewModel(string.Empty);
    }
    public virtual void InitializeSkinBox(SkinBoxViewModel viewModel)
    {
        viewModel.OpenSkinRoom.Action =  OpenSkinRoomHandler;
    }
    
    public virtual void OpenSkinRoom(SkinBoxViewModel viewModel)
    {
    }
    
    
    public virtual void OpenSkinRoomHandler(OpenSkinRoomCommand command)
    {
        OpenSkinRoom(command.Sender as SkinBoxViewModel);
    }
}
public partial class SkinRoomControllerBase : Controller {
    public SkinRoomControllerBase()
    {
    }
    public override void Initialize(ViewModel viewModel)
    {
    	base.Initialize(viewModel);
        this.InitializeSkinRoom((SkinRoomViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new SkinRoomViewModel(string.Empty);
    }
    /// <summary>
    /// SkinRoom and SkinShop wire the same two command types, each to its own controller's
    /// handlers.
    /// </summary>
    public virtual void InitializeSkinRoom(SkinRoomViewModel viewModel)
    {
        viewModel.InitCommonModel.Action =  InitCommonModelHandler;
        viewModel.CloseCommonModel.Action =  CloseCommonModelHandler;
    }
    
    public virtual void InitCommonModelHandler(InitCommonModelCommand command)
    {
    	// The command is passed along with the cast sender so overrides can read its arguments.
    	InitCommonModel(command.Sender as SkinRoomViewModel, command);
    }
    
    public virtual void CloseCommonModelHandler(CloseCommonModelCommand command)
    {
    	CloseCommonModel(command.Sender as SkinRoomViewModel, command);
    }
    
    public virtual void InitCommonModel(SkinRoomViewModel viewModel, InitCommonModelCommand arg)
    {
        
    }
    
    public virtual void CloseCommonModel(SkinRoomViewModel viewModel, CloseCommonModelCommand arg)
    {
        
    }
    
}
public partial class SkinShopControllerBase : Controller {
    public SkinShopControllerBase()
    {
    }
    public override void Initialize(ViewModel viewModel)
    {
    	base.Initialize(viewModel);
        this.InitializeSkinShop((SkinShopViewModel)viewModel);
    }

    public override ViewModel CreateEmpty()
    {
        return new SkinShopViewModel(string.Empty);
    }
    public virtual void InitializeSkinShop(SkinShopViewModel viewModel)
    {
        viewModel.InitCommonModel.Action =  InitCommonModelHandler;
        viewModel.CloseCommonModel.Action =  CloseCommonModelHandler;
    }
    
    public virtual void InitCommonModelHandler(InitCommonModelCommand command)
    {
    	InitCommonModel(command.Sender as SkinShopViewModel, command);
    }
    
    public virtual void CloseCommonModelHandler(CloseCommonModelCommand command)
    {
    	CloseCommonModel(command.Sender as SkinShopViewModel, command);
    }
    
    public virtual void InitCommonModel(SkinShopViewModel viewModel, InitCommonModelCommand arg)
    {
        
    }
    
    public virtual void CloseCommonModel(SkinShopViewModel viewModel, CloseCommonModelCommand arg)
    {
        
    }
    
}
