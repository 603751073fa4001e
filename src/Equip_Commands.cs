/*
 * Declares the command types used with the equipment view models, each a ViewModelCommand
 * subclass. Of the fifty-four declared here, fifteen carry data in a single Argument property
 * backed by a private field. The rest declare nothing of their own and rely on whatever
 * ViewModelCommand provides. An Argument of reference type stays null, and one of enum type holds
 * the enum's default value, until a sender assigns it.
 */
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Json;
using uFrame.IOC;

    
    /// <summary>
    /// Carries a SortDirection, as do ChangeSortCollectionEquipCommand, ChangeSortUserEquipCommand
    /// and ChangeSortDirectionEquipListCommand.
    /// </summary>
    public class ChangeSortEquipCommand : ViewModelCommand
    {
            
    	private SortDirection _Argument;

        public SortDirection Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    /// <summary>
    /// Carries the MasterEquipViewModel chosen in a category, and it stays null if the sender
    /// leaves it unset.
    /// </summary>
    public class SelectEquipInCategoryCommand : ViewModelCommand
    {
            
    	private MasterEquipViewModel _Argument;

        public MasterEquipViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    /// <summary>
    /// Carries no data, so whatever finished loading has to be found elsewhere by the handler.
    /// </summary>
    public class OnLoadEquipCompleteCommand : ViewModelCommand
    {
            
    }
    
    
    public class ReloadEquipTicketListCommand : ViewModelCommand
    {
            
    }
    
    
    public class ConfirmChooseEquipCommand : ViewModelCommand
    {
            
    }
    
    
    public class FilterEquipCollectionCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Paired by name with ReloadPageCollectionEquipCommand, and neither declares any field.
    /// </summary>
    public class ReloadPageCollectionEquipDoneCommand : ViewModelCommand
    {
            
    }
    
    
    public class ChangeSortCollectionEquipCommand : ViewModelCommand
    {
            
    	private SortDirection _Argument;

        public SortDirection Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class ReloadPageCollectionEquipCommand : ViewModelCommand
    {
            
    }
    
    
    public class PopupConfirmYesCommand : ViewModelCommand
    {
            
    }
    
    
    public class PopupConfirmNoCommand : ViewModelCommand
    {
            
    }
    
    
    public class LoadPopupConfirmEquipCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Takes an EquipInHeroViewModel, the same argument type as SelectEquipInHeroEquipsCommand.
    /// </summary>
    public class SelectUserEquipInCategoryCommand : ViewModelCommand
    {
            
    	private EquipInHeroViewModel _Argument;

        public EquipInHeroViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class ChangeSortUserEquipCommand : ViewModelCommand
    {
            
    	private SortDirection _Argument;

        public SortDirection Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    /// <summary>
    /// Carries a single RarityType, the enum whose One and Six members bound the rarity range in
    /// EquipSelectCondition.All.
    /// </summary>
    public class ChangeFilterUserEquipCommand : ViewModelCommand
    {
            
    	private RarityType _Argument;

        public RarityType Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class ClearUserEquipBoxCommand : ViewModelCommand
    {
            
    }
    
    
    public class SelectThisEquipCategoryCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Carries a HeroIconViewModel as its argument.
    /// </summary>
    public class ChangeHeroInEquipCommand : ViewModelCommand
    {
            
    	private HeroIconViewModel _Argument;

        public HeroIconViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class TakeOffCommand : ViewModelCommand
    {
            
    }
    
    
    public class ChooseEquipForHeroCommand : ViewModelCommand
    {
            
    }
    
    
    public class LoadEquipHeroDoneCommand : ViewModelCommand
    {
            
    }
    
    
    public class SelectEquipInHeroEquipsCommand : ViewModelCommand
    {
            
    	private EquipInHeroViewModel _Argument;

        public EquipInHeroViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class OpenLeveUpEquipCommand : ViewModelCommand
    {
            
    }
    
    
    public class LoadEquipHeroCommand : ViewModelCommand
    {
            
    }
    
    
    public class TakeOffEquipOfHeroCommand : ViewModelCommand
    {
            
    }
    
    
    public class StartRankUpEquipCommand : ViewModelCommand
    {
            
    }
    
    
    public class ChangeSortDirectionEquipListCommand : ViewModelCommand
    {
            
    	private SortDirection _Argument;

        public SortDirection Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class ReloadPageEquipListCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Like its lock counterpart, it carries no argument, so the equipment it applies to is not
    /// part of the command.
    /// </summary>
    public class UnLockEquipInListCommand : ViewModelCommand
    {
            
    }
    
    
    public class ReloadPageEquipListDoneCommand : ViewModelCommand
    {
            
    }
    
    
    public class LockEquipInListCommand : ViewModelCommand
    {
            
    }
    
    
    public class ReloadEquipSellDoneCommand : ViewModelCommand
    {
            
    }
    
    
    public class UnselectAllEquipCommand : ViewModelCommand
    {
            
    }
    
    
    public class ReloadPageEquipSellCommand : ViewModelCommand
    {
            
    }
    
    
    public class StartSellEquipsCommand : ViewModelCommand
    {
            
    }
    
    
    public class AddEquipSlotCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Selecting and deselecting for sale each carry one EquipViewModel.
    /// </summary>
    public class SelectEquipToSellCommand : ViewModelCommand
    {
            
    	private EquipViewModel _Argument;

        public EquipViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class DeSelectEquipToSellCommand : ViewModelCommand
    {
            
    	private EquipViewModel _Argument;

        public EquipViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    /// <summary>
    /// Carries no argument, and Z510Controller's ReloadZ510 override only calls its base.
    /// </summary>
    public class ReloadZ510Command : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Carries a UserEquip argument, which is null until it is set.
    /// </summary>
    public class SetEquipToCompareCommand : ViewModelCommand
    {
            
    	private UserEquip _Argument;

        public UserEquip Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class ShowAllEquipInBagCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Unlike ShowAllEquipInBagCommand, this one carries an argument, a string that is null until
    /// set.
    /// </summary>
    public class HideAllEquipInBagCommand : ViewModelCommand
    {
            
    	private string _Argument;

        public string Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class RunFilterConditionCommand : ViewModelCommand
    {
            
    }
    
    
    public class LoadEquipBagCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// The bag's select and deselect commands carry one EquipViewModel each, while
    /// SelectFirstEquipInBagCommand carries none.
    /// </summary>
    public class SelectEquipInBagCommand : ViewModelCommand
    {
            
    	private EquipViewModel _Argument;

        public EquipViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class DeSelectEquipInBagCommand : ViewModelCommand
    {
            
    	private EquipViewModel _Argument;

        public EquipViewModel Argument
        {
            get { return _Argument; }
            set { _Argument = value; }
        }
    }
    
    
    public class SelectFirstEquipInBagCommand : ViewModelCommand
    {
            
    }
    
    
    public class ReloadEquipLevelUpConfirmCommand : ViewModelCommand
    {
            
    }
    
    
    public class EquipLevelUpConfirmNoCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// The yes and no commands of the level-up confirmation both come without data.
    /// </summary>
    public class EquipLevelUpConfirmYesCommand : ViewModelCommand
    {
            
    }
    
    
    public class DeSelectMasterEquipCommand : ViewModelCommand
    {
            
    }
    
    
    public class SelectMasterEquipCommand : ViewModelCommand
    {
            
    }
    
    
    public class LoadMasterEquipCommand : ViewModelCommand
    {
            
    }
    
    
    /// <summary>
    /// Carries no argument, like most commands declared here.
    /// </summary>
    public class StartLevelUpEquipCommand : ViewModelCommand
    {
            
    }
