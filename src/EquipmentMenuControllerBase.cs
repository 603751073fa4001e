/*
 * Binds the equipment menu's seven open commands, from hero-equipped through collection, to
 * handlers. Each handler turns the command's sender back into an EquipmentMenuViewModel with an
 * as-cast and calls the matching virtual method. All of those methods are empty here, so a
 * subclass decides what each button opens. Initialize must run before the commands can reach these
 * handlers, since it is where the Action fields are set.
 */
using uFrame.MVVM;

public class EquipmentMenuControllerBase : Controller
{
    public EquipmentMenuControllerBase()
    {

    }

    public override void Initialize(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        base.Initialize(viewModel);
        // The explicit cast throws InvalidCastException for a view model of any other type, so
        // only EquipmentMenuViewModel instances may be passed.
        InitializeEquipmentMenu(((EquipmentMenuViewModel)(viewModel)));
    }

    public override uFrame.MVVM.ViewModels.ViewModel CreateEmpty()
    {
        // Gives the base controller a blank menu view model, constructed with an empty string.
        return new EquipmentMenuViewModel(string.Empty);
    }

    public virtual void InitializeEquipmentMenu(EquipmentMenuViewModel viewModel)
    {
        viewModel.OpenHeroEquipped.Action = OpenHeroEquippedHandler;
        viewModel.OpenEquipList.Action = OpenEquipListHandler;
        viewModel.OpenEquipLevelUp.Action = OpenEquipLevelUpHandler;
        viewModel.OpenEquipRankUp.Action = OpenEquipRankUpHandler;
        viewModel.OpenEquipSell.Action = OpenEquipSellHandler;
        viewModel.OpenEquipExpand.Action = OpenEquipExpandHandler;
        viewModel.OpenEquipCollection.Action = OpenEquipCollectionHandler;
    }

    public virtual void OpenHeroEquipped(EquipmentMenuViewModel viewModel)
    {

    }

    public virtual void OpenEquipList(EquipmentMenuViewModel viewModel)
    {

    }

    public virtual void OpenEquipLevelUp(EquipmentMenuViewModel viewModel)
    {

    }

    public virtual void OpenEquipRankUp(EquipmentMenuViewModel viewModel)
    {

    }

    public virtual void OpenEquipSell(EquipmentMenuViewModel viewModel)
    {

    }

    public virtual void OpenEquipExpand(EquipmentMenuViewModel viewModel)
    {

    }

    public virtual void OpenEquipCollection(EquipmentMenuViewModel viewModel)
    {

    }

    public virtual void OpenHeroEquippedHandler(OpenHeroEquippedCommand command)
    {
        // A mistyped sender becomes null here, and OpenHeroEquipped gets null; the same holds for
        // every handler below.
        OpenHeroEquipped(command.Sender as EquipmentMenuViewModel);
    }

    public virtual void OpenEquipListHandler(OpenEquipListCommand command)
    {
        OpenEquipList(command.Sender as EquipmentMenuViewModel);
    }

    public virtual void OpenEquipLevelUpHandler(OpenEquipLevelUpCommand command)
    {
        OpenEquipLevelUp(command.Sender as EquipmentMenuViewModel);
    }

    public virtual void OpenEquipRankUpHandler(OpenEquipRankUpCommand command)
    {
        OpenEquipRankUp(command.Sender as EquipmentMenuViewModel);
    }

    public virtual void OpenEquipSellHandler(OpenEquipSellCommand command)
    {
        OpenEquipSell(command.Sender as EquipmentMenuViewModel);
    }

    public virtual void OpenEquipExpandHandler(OpenEquipExpandCommand command)
    {
        OpenEquipExpand(command.Sender as EquipmentMenuViewModel);
    }

    public virtual void OpenEquipCollectionHandler(OpenEquipCollectionCommand command)
    {
        OpenEquipCollection(command.Sender as EquipmentMenuViewModel);
    }
}
