/*
 * Command deriving from ViewModelCommand that carries one BattleResultData value through its
 * Argument property.
 */
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;

public class ShowBattleResultCommand : ViewModelCommand
{
    /// <summary>
    /// Plain get and set with no checks; null is stored as given.
    /// </summary>
    public BattleResultData Argument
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
    
    private BattleResultData _Argument;
}
