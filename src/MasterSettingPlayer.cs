/*
 * Holds the player level-up requirement table, read-only outside the class.
 */
using System.Collections.Generic;

public class MasterSettingPlayer : MasterModel
{
    
    #region Hero edit
    public List<PlayerLevelUpRequiredData> Requires {  get; private set; }
    #endregion
}
