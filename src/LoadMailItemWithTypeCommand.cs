/*
 * Carries a MailItemType Argument, which LoadMailItemWithTypeHandler passes with the sending view
 * model to LoadMailItemWithType.
 */
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

public class  LoadMailItemWithTypeCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    
    private MailItemType _Argument;

    public MailItemType Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
            }
    }
}
