/*
 * Concrete member-row view model; all its state and commands come from the base.
 */
using UnityEngine;

public class GuildMemberRowViewModel : GuildMemberRowViewModelBase
{
    
    public GuildMemberRowViewModel(string id) : 
            base(id)
    {
    }
}
