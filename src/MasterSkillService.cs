/*
 * Resolves active skill master records by id, one at a time or in bulk, and returns them in the
 * order of the requested ids.
 */
using System.Collections.Generic;

public class MasterSkillService : Service<MasterSkillService>
{
    public MasterSkillActive FindById(long id)
    {
        return DataService<long, MasterData>.Instance.Get<MasterSkillActive>(id);
    }

    public List<MasterSkillActive> GetListSkill(List<long> listId)
    {
        var listSkill = new List<MasterSkillActive>();
        listId.ForEach(id => listSkill.Add(FindById(id)));

        return listSkill;
    }
}
