/*
 * ViewModelCommand whose Argument carries a ShopTabType value; the property reads and writes its
 * private field without checks.
 */
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

public class ChangeShopTabCommand : ViewModelCommand {
    
    private ShopTabType _Argument;
    
    public ShopTabType Argument
    {
        get
        {
            return this._Argument;
        }
        set
        {
            this._Argument = value;
        }
    }
}
