/*
 * Gives access to hero category master records and filters the user's heroes by category. The full
 * category list is read from DataService on first access and then kept for later reads. Single and
 * multiple id lookups go to DataService on every call.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;


public class MasterHeroCategoryService : Service<MasterHeroCategoryService>
    
{

    private List<MasterHeroCategory> _masterHeroCategories;

	public List<MasterHeroCategory> MasterHeroCategories
    {
        get
        {
			if (_masterHeroCategories == null)
            {
				_masterHeroCategories = DataService<long, MasterData>.Instance.GetAll<MasterHeroCategory>();
            }

            return _masterHeroCategories;
        }
    }

    /// <summary>
    /// Scans every user hero and keeps those whose master's Categories contains category.Id, in the
    /// order GetAllUserHeroes returns them; the result is empty when none match.
    /// </summary>
    public List<UserHero> GetUserHeroByCategory(MasterHeroCategory category)
    {
        var userHeroByCategories = new List<UserHero>();
        var userHeroes = Service<HeroService>.Instance.GetAllUserHeroes();
		for (int i = 0, imax = userHeroes.Count; i < imax; i++)
		{
			UserHero userHero = userHeroes[i];
			var master = (MasterHero)userHero.Master;
            if (master.Categories.Contains(category.Id))
            {
                userHeroByCategories.Add(userHero);
            }
        }

        return userHeroByCategories;
    }

	public MasterHeroCategory GetMasterById(long masterId)
    {
		return DataService<long, MasterData>.Instance.Get<MasterHeroCategory>(masterId);
    }

	/// <summary>
	/// Returns one entry per id, in input order; a repeated id gives a repeated entry.
	/// </summary>
	public List<MasterHeroCategory> GetMasterByIds (List<long> masterIds)
    {
		var masters = new List<MasterHeroCategory>();
		foreach (var itemId in masterIds)
        {
			masters.Add(GetMasterById(itemId));
        }
        return masters;
    }
}
