/*
 * Concrete confirm-dialog view model; it adds nothing beyond the generated base constructor.
 */
using UnityEngine;

public class GuildLevelUpConfirmViewModel : GuildLevelUpConfirmViewModelBase
{
    
    public GuildLevelUpConfirmViewModel(string id) : 
            base(id)
    {
    }
}
