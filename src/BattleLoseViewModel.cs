/*
 * Adds recovery settings to the lose screen and a CanContinue check. The check compares the
 * player's balance in the chosen currency against the recovery cost.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleLoseViewModel : BattleLoseViewModelBase
{
    public BattleLoseViewModel(string id) : base(id)
    {
    }

    /// <summary>
    /// Is recover hero or not
    /// </summary>
    public bool IsRecoverBattle { get; set; }
    /// <summary>
    /// Value need Ruby to recover
    /// </summary>
    public int ValueRecover { get; set; }

    /// <summary>
    /// Currency type to recover
    /// </summary>
    public CurrencyType CurrencyTypeRecover { get; set; }
    
    /// <summary>
    /// Example: a Ruby balance of 50 against a ValueRecover of 100 opens the shop and returns
    /// false. Any other currency leaves value at 0, so it passes only when ValueRecover is zero or
    /// less.
    /// </summary>
    public bool CanContinue()
    {
        UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();

        long value = 0;

        if (CurrencyTypeRecover == CurrencyType.Ruby)
        {
            value = userMoney.Ruby;
        }
        else if(CurrencyTypeRecover == CurrencyType.Topaz)
        {
            value = userMoney.Topaz;
        }
      

        if (value < ValueRecover)
        {
            if (CurrencyTypeRecover == CurrencyType.Ruby)
            {
                OpenShop(CurrencyTypeRecover);
            }
            else if(CurrencyTypeRecover == CurrencyType.Topaz)
            {
                uFrameKernel.Instance.Publish(new OpenRetryPopupCommand() { Content = string.Format(Localize.Get("TOWER_LACK_OF_TOPAZ"), 300) });
            }

            return false;
        }

        return true;
    }
}
