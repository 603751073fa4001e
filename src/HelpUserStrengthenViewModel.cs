/*
 * Adds the continue fee amount and its currency type as public fields.
 */
using uFrame.MVVM;

public class HelpUserStrengthenViewModel : HelpUserStrengthenViewModelBase
{
    public int ContinueFee;
    public CurrencyType ContinueFeeType;

    public HelpUserStrengthenViewModel(string id) : base(id)
    {
    }
}
