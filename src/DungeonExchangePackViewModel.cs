/*
 * Adds nothing to DungeonExchangePackViewModelBase beyond a constructor forwarding the id.
 */
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;

public class DungeonExchangePackViewModel : DungeonExchangePackViewModelBase
{
    
    public DungeonExchangePackViewModel(string id) : 
            base(id)
    {
    }
}
