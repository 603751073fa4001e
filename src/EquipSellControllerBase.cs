/*
 * Binds seven commands of the equip sell page to handlers that cast the sender to
 * EquipSellViewModel and call empty virtual methods. The commands are page reload and its done
 * signal, selecting and deselecting one equip, unselecting all, adding a slot and starting the
 * sale. EquipSellView executes ReloadPageEquipSell once shown. Only when ReloadEquipSellDone
 * executes does it load each row and refresh its pool filter, so the rows fill after that second
 * command, not the first.
 */
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System;

public class EquipSellControllerBase : uFrame.MVVM.Controller
{
    public EquipSellControllerBase()
    {
    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // A direct cast: a non-null view model of another type throws InvalidCastException here
        // instead of reaching InitializeEquipSell as null.
        this.InitializeEquipSell(((EquipSellViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        return new EquipSellViewModel(string.Empty);
    }

    public virtual void InitializeEquipSell(EquipSellViewModel viewModel)
    {
        viewModel.ReloadEquipSellDone.Action = this.ReloadEquipSellDoneHandler;
        viewModel.UnselectAllEquip.Action = this.UnselectAllEquipHandler;
        viewModel.ReloadPageEquipSell.Action = this.ReloadPageEquipSellHandler;
        viewModel.StartSellEquips.Action = this.StartSellEquipsHandler;
        viewModel.AddEquipSlot.Action = this.AddEquipSlotHandler;
        viewModel.SelectEquipToSell.Action = this.SelectEquipToSellHandler;
        viewModel.DeSelectEquipToSell.Action = this.DeSelectEquipToSellHandler;
    }

    public virtual void ReloadEquipSellDoneHandler(ReloadEquipSellDoneCommand command)
    {
        this.ReloadEquipSellDone(command.Sender as EquipSellViewModel);
    }

    public virtual void UnselectAllEquipHandler(UnselectAllEquipCommand command)
    {
        this.UnselectAllEquip(command.Sender as EquipSellViewModel);
    }

    public virtual void ReloadPageEquipSellHandler(ReloadPageEquipSellCommand command)
    {
        this.ReloadPageEquipSell(command.Sender as EquipSellViewModel);
    }

    public virtual void StartSellEquipsHandler(StartSellEquipsCommand command)
    {
        this.StartSellEquips(command.Sender as EquipSellViewModel);
    }

    public virtual void AddEquipSlotHandler(AddEquipSlotCommand command)
    {
        this.AddEquipSlot(command.Sender as EquipSellViewModel);
    }

    /// <summary>
    /// SelectEquipToSell and DeSelectEquipToSell are the only commands here with an argument, an
    /// EquipViewModel passed as command.Argument alongside the page's view model.
    /// </summary>
    public virtual void SelectEquipToSellHandler(SelectEquipToSellCommand command)
    {
        this.SelectEquipToSell(command.Sender as EquipSellViewModel, command.Argument);
    }

    public virtual void DeSelectEquipToSellHandler(DeSelectEquipToSellCommand command)
    {
        this.DeSelectEquipToSell(command.Sender as EquipSellViewModel, command.Argument);
    }

    public virtual void ReloadEquipSellDone(EquipSellViewModel viewModel)
    {
    }

    /// <summary>
    /// Unlike DeSelectEquipToSell, this method receives no EquipViewModel, only the page's view
    /// model.
    /// </summary>
    public virtual void UnselectAllEquip(EquipSellViewModel viewModel)
    {
    }

    public virtual void ReloadPageEquipSell(EquipSellViewModel viewModel)
    {
    }

    public virtual void StartSellEquips(EquipSellViewModel viewModel)
    {
    }

    public virtual void AddEquipSlot(EquipSellViewModel viewModel)
    {
    }

    public virtual void SelectEquipToSell(EquipSellViewModel viewModel, EquipViewModel arg)
    {
    }

    public virtual void DeSelectEquipToSell(EquipSellViewModel viewModel, EquipViewModel arg)
    {
    }
}
