/*
 * Master data for a slot with name, description, active skill ids, animator id, slot type, subtype
 * and point value. ListSkill builds skill objects from SkillsActive on first read and keeps them
 * until ResetCache clears the list.
 */
using System.Collections.Generic;

public class MasterPlayerMultiSlot : MasterModel
{
    public string Name { get; private set; }
    public string Description { get; private set; }
    public List<long> SkillsActive { get; protected set; }
    public long Animator { get; set; }
    public MasterSlotType SlotType { get; set; }
    public HeroSubType SubType { get; set; }
    public int Point { get; set; }

    private List<MasterSkillBase> _listSkill;
    public override void ResetCache()
    {
        base.ResetCache();
        _listSkill = null;
    }
    public List<MasterSkillBase> ListSkill {
        get 
        {
            if (_listSkill == null)
            {
                _listSkill = new List<MasterSkillBase>();
                // Each id is looked up as a MasterSkillActive and added without filtering, so the
                // result has one entry per id, in SkillsActive order.
                foreach(var id in SkillsActive)
                {
                    _listSkill.Add(DataService<long, MasterData>.Instance.Get<MasterSkillActive>(id));
                }
            }
            return _listSkill;
        }
    }
}
