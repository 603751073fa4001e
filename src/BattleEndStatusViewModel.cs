/*
 * Extends the generated battle-end base with a close callback, a plain result field and a shop
 * shortcut.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;

public class BattleEndStatusViewModel : BattleEndStatusViewModelBase
{
    public System.Action AfterCLose;
    public BattleEndStatusViewModel(string id) : base(id)
    {
    }
	
	/// <summary>
	/// This is a plain field and separate from the bindable ResultData property, so views bound to
	/// ResultData do not see it.
	/// </summary>
	public BattleResultData BattleResultData;

    /// <summary>
    /// Open shop
    /// </summary>
    /// <param name="currencyType"></param>
    public void OpenShop(CurrencyType currencyType)
    {
        Service<ShopService>.Instance.ShowLackOfMoney(currencyType,0, true, true);
    }
}
