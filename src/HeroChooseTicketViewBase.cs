/*
 * Types an inherited HeroListView as a view for HeroChooseTicketListViewModel. It adds no fields,
 * bindings or hooks: InitializeViewModel and Bind only call the base versions, so all behaviour
 * comes from HeroListView. HeroChooseTicketList casts ViewModelObject to the reported type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.MVVM;
using uFrame.Attributes;
using System;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using ViewModel = uFrame.MVVM.ViewModels.ViewModel;



public class HeroChooseTicketViewBase : HeroListView {
    
    public override string DefaultIdentifier
    {

        get
        {
            
            return base.DefaultIdentifier;
            
        }

    }
    
    
    public override System.Type ViewModelType
    {

        get
        {
            
            return typeof(HeroChooseTicketListViewModel);
            
        }

    }
    
    
    /// <summary>
    /// A view model not derived from HeroChooseTicketListViewModel makes this cast throw
    /// InvalidCastException.
    /// </summary>
    public  HeroChooseTicketListViewModel HeroChooseTicketList
    {

        get
        {
            
            return ((HeroChooseTicketListViewModel)(ViewModelObject));
            
        }

    }
    
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        
        base.InitializeViewModel(model);
    }
    
    
    public override void Bind()
    {
        
        base.Bind();
    }
}
