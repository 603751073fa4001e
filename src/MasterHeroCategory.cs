/*
 * Stores a hero category with its icon and subcategory ids; SubCategoriesList turns those ids into
 * records on every read.
 */
using System.Collections.Generic;

public class MasterHeroCategory : MasterModel
{
	public string Name {
		get;
		private set;
	}

	public long Icon {
		get;
		set;
	}

	public List<long> SubCategories {
		get;
		set;
	}

	public List<MasterHeroSubCategory> SubCategoriesList {
		get{
			// Builds a new list on each call and skips ids that have no MasterHeroSubCategory
			// record; SubCategories must be non-null.
			List<MasterHeroSubCategory> result = new List<MasterHeroSubCategory>() ;
			for (int i=0; i<SubCategories.Count; i++){
				MasterHeroSubCategory it = DataService<long, MasterData>.Instance.Get<MasterHeroSubCategory>(SubCategories[i]) ;
				if (it != null){
					result.Add(it);
				}
			}
			return result;
		}
	}
}
