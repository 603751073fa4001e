/*
 * Equipment category master record whose sub-category ids are looked up in the shared data service
 * to give sub-category records.
 */
using System.Collections.Generic;


/// <summary>
/// MasterEquipCategory
/// </summary>
public class MasterEquipCategory : MasterModel
{
    public MasterEquipCategory() { }

    public string Name { get; private set; }

    /// <summary>
    /// Sub category ids
    /// </summary>
    public List<long> SubCategories { get; set; }

    /// <summary>
    /// Convert list id to sub category object
    /// </summary>
    public List<MasterEquipSubCategory> SubCategoriesList
    {
        get
        {
            // A new list is built on every read with no caching, so each access repeats all the
            // lookups.
            List<MasterEquipSubCategory> items = new List<MasterEquipSubCategory>();

            for (int i = 0; i < this.SubCategories.Count; i++)
            {
                MasterEquipSubCategory item = DataService<long, MasterData>.Instance.Get<MasterEquipSubCategory>(this.SubCategories[i]);
                // Ids with no matching record are skipped, so the result can be shorter than
                // SubCategories.
                if (item != null)
                {
                    items.Add(item);
                }
            }

            return items;
        }
    }
}
