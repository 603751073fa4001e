/*
 * Adds yes and no callbacks, each taking an object array, as plain fields.
 */
using System;
public class EquipLevelUpConfirmViewModel : EquipLevelUpConfirmViewModelBase
{
    public Action<object[]> CallbackYes;
    public Action<object[]> CallbackNo;

    public EquipLevelUpConfirmViewModel(string id)
        : base(id)
    {
    }
}
