/*
 * Holds a package with separate hero, equip and misc item lists. Items picks one list by ItemType,
 * and GetRandomResult rolls an item by its Rate and then a rarity from that item's ValidData.
 */
using UnityEngine;
using System.Collections.Generic;

public class MasterItemPackage : MasterModel
{
	public string Name {
		get;
		private set;
	}

	public string Description {
		get;
		private set;
	}

	public MasterPackageType PackageType {
		get;
		private set;
	}

	public GachaResultType ItemType {
		get;
		set;
	}

	public List<MasterItem> Heroes {
		get;
		set;
	}

	public List<MasterItem> Equips {
		get;
		set;
	}

	public List<MasterItem> Miscs {
		get;
		set;
	}

	public List<MasterItem> Items {
		get{
			if(ItemType == GachaResultType.Hero){
				return Heroes;
			}
			else if(ItemType == GachaResultType.Equip){
				return Equips;
			}
			else{
				// Any ItemType other than Hero or Equip falls through to Miscs.
				return Miscs;
			}
		}
	}

	public RandomItemResult GetRandomResult()
	{
		List <MasterItem> list = new List<MasterItem>();
		foreach (MasterItem it in Items)
		{
			list.Add(it);
		}

		float total = 0.0f;

		// Cumulative pick: with rates 30 and 70 and a dice of 45, the running total goes 30 and
		// then 100, so the second item is chosen. If the rates add up to less than the dice, no
		// item is chosen and the rarity stays One.
		float dice = RandomHelper.RandomFloat(100.0f);

		MasterItem item = null;
		foreach (MasterItem it in list)
		{
			total += it.Rate;
			if (dice <= total)
			{
				item = it;
				break;
			}
		}

		RarityType rarity = RarityType.One;
		if (item != null)
		{
			total = 0;
			// The second roll applies the same cumulative rule to the ValidData weights, in the
			// order that collection enumerates.
			dice = RandomHelper.RandomInt(0, 100);
			foreach (KeyValuePair<RarityType, int> p in item.ValidData)
			{
				total += p.Value;
				if (dice <= total)
				{
					rarity = p.Key;
					break;
				}
			}
		}

		return new RandomItemResult() { item = item, rarity = rarity};
	}

	public class RandomItemResult
	{
		public MasterItem item;
		public RarityType rarity;
	}
}
