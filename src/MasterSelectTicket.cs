/*
 * A selection ticket naming its item type and the rarity entries offered for heroes, equips and
 * additional avatars.
 */
using System.Collections.Generic;

public class MasterSelectTicket : MasterModel
{
    public string Name { get; private set; }
    public string Description { get; private set; }

    public GachaResultType ItemType { get; set; }

    public List<MasterItemRarity> Heroes { get; set; }
    public List<MasterItemRarity> Equips { get; set; }
    public List<MasterItemRarity> AdditionalAvatars { get; set; }
}
