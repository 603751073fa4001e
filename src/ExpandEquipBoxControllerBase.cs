/*
 * Routes the three commands of an ExpandEquipBox view model to this controller. Initialize points
 * each command's Action at a handler. Each handler casts the command's sender back to
 * ExpandEquipBoxViewModel and calls the matching method. Those methods are empty here, so an
 * override supplies the behaviour. CreateEmpty builds a view model from an empty string.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class ExpandEquipBoxControllerBase : Controller
{
    public override void Initialize(ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The `as` cast yields null for any other view model type, and that null is what
        // InitializeExpandEquipBox receives.
        InitializeExpandEquipBox(viewModel as ExpandEquipBoxViewModel);
    }
    
    public override ViewModel CreateEmpty()
    {
        return new ExpandEquipBoxViewModel(string.Empty);
    }
    
    public virtual void InitializeExpandEquipBox(ExpandEquipBoxViewModel viewModel)
    {
        viewModel.CancelExpandEquip.Action = CancelExpandEquipHandler;
        viewModel.ReloadPageExpandEquip.Action = ReloadPageExpandEquipHandler;
        viewModel.OkExpandEquip.Action = OkExpandEquipHandler;
    }
    
    public virtual void CancelExpandEquip(ExpandEquipBoxViewModel viewModel)
    {
    
    }
    
    public virtual void ReloadPageExpandEquip(ExpandEquipBoxViewModel viewModel)
    {
    
    }
    
    public virtual void OkExpandEquip(ExpandEquipBoxViewModel viewModel)
    {
    
    }
    
    public virtual void CancelExpandEquipHandler(CancelExpandEquipCommand command)
    {
         // A sender of another type arrives as null because of the `as` cast.
         CancelExpandEquip(command.Sender as ExpandEquipBoxViewModel);
    }
    
    public virtual void ReloadPageExpandEquipHandler(ReloadPageExpandEquipCommand command)
    {
         ReloadPageExpandEquip(command.Sender as ExpandEquipBoxViewModel);
    }
    
    public virtual void OkExpandEquipHandler(OkExpandEquipCommand command)
    {
         OkExpandEquip(command.Sender as ExpandEquipBoxViewModel);
    }
}
