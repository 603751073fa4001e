/*
 * Holds one hero's master stats and resolves its skill and animator ids into master records,
 * fetching each record only once. The active, passive and animator lookups go through the shared
 * DataService instance the first time each property is read, and the results are cached in the
 * private fields. ListSkill is built from the two typed skill lists. ResetCache clears the skill
 * caches so the next read rebuilds them from the current id lists.
 */
using System.Collections.Generic;
using System.Linq;

public class MasterHeroStatBase : MasterModel
{
    /// <summary>
    /// Cached union of the active and passive lists, built on first read of ListSkill.
    /// </summary>
    private List<MasterSkillBase> _listSkill;
    private List<MasterSkillActive> _listSkillActive;
    private List<MasterSkillPassive> _listSkillPassive;
    private MasterAnimator _animator;
    
    public string Name { get; protected set; }
    public string NickName { get; protected set; }
    public RarityType Rarity { get; protected set; }
    public string Description { get; protected set; }

    public int MaxLevel { get; protected set; }
    public int Speed { get; protected set; }
    public int MinHp { get; protected set; }
    public int MaxHp { get; protected set; }
    public int MinAtk { get; protected set; }
    public int MaxAtk { get; protected set; }
    public int MinDef { get; protected set; }
    public int MaxDef { get; protected set; }

    public float CounterRate { get; protected set; }
    public float CriticalRate { get; protected set; }
    public float LethalRate { get; protected set; }
    public float BlockRate { get; protected set; }
    public float SpeedAttackRate { get; protected set; }

    public List<long> SkillsActive { get; protected set; }
    public List<long> SkillsPassive { get; protected set; }
    public List<long> Skins { get; private set; }
    public long Animator { get; protected set; }

    public override void ResetCache() 
    {
        base.ResetCache();
        // All three skill caches are cleared together so ListSkill cannot keep records from an
        // outdated typed list.
        _listSkill = null;
        _listSkillActive = null;
        _listSkillPassive = null;
    }

    public List<MasterSkillBase> ListSkill
    {
        get
        {
            if (_listSkill == null)
            {
                _listSkill = new List<MasterSkillBase>();
                // Active skills come first, then passive ones. For example, two active ids and one
                // passive id give three entries, with the active skills at indices 0 and 1.
                _listSkill.AddRange(ListSkillActive.Select(x => (MasterSkillBase)x));
                _listSkill.AddRange(ListSkillPassive.Select(x => (MasterSkillBase)x));
            }
            return _listSkill;
        }
    }
    public List<MasterSkillActive> ListSkillActive
    {
        get
        {
            if (_listSkillActive == null)
            {
                _listSkillActive = new List<MasterSkillActive>();
                // Does one lookup per id in list order, so a repeated id appears twice in the
                // result.
                foreach (var id in SkillsActive)
                {
                    _listSkillActive.Add(DataService<long, MasterData>.Instance.Get<MasterSkillActive>(id));
                }
            }
            return _listSkillActive;

        }
    }
    public List<MasterSkillPassive> ListSkillPassive
    {
        get
        {
            if(_listSkillPassive == null)
            {
                _listSkillPassive = new List<MasterSkillPassive>();
                foreach (var id in SkillsPassive)
                {
                    _listSkillPassive.Add(DataService<long, MasterData>.Instance.Get<MasterSkillPassive>(id));
                }
            }
            return _listSkillPassive;
        }
    }
    public MasterAnimator MasterAnimator 
    { 
        get 
        {
            // Only a null cache triggers the lookup, so if the lookup returns null it runs again
            // on every read.
            if (_animator == null) {
                _animator = DataService<long, MasterData>.Instance.Get<MasterAnimator>(Animator);
            }
            
            return _animator; 
        } 
    }
}
