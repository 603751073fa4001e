/*
 * Holds a shop record whose only data is a list of long ids for hero avatars offered for sale.
 */
using UnityEngine;
using System.Collections.Generic;

public class MasterHeroAvatarShop : MasterModel
{
	public List<long> ListHeroAvatarForSale { get; protected set; }
}
