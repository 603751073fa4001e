/*
 * An active skill that turns its component ids into MasterSkillComponent objects on demand.
 * SkillComponent looks up MainComponent, and SubSkillsComponent looks up each id in SubComponents.
 * Both go through DataService and both are cached until ResetCache.
 */
using System.Collections.Generic;

public class MasterSkillActive : MasterSkillBase
{
    private MasterSkillComponent _skillComponent;

    private List<MasterSkillComponent> _subSkillsComponent;

    public SkillType SkillType { get; set; }

    public long MainComponent { get; private set; }

    public List<long> SubComponents { get; private set; }

    public bool UsedToChange { get; private set; }

    public MasterSkillActive()
    { }

    public override void ResetCache()
    {
        base.ResetCache();
        _skillComponent = null;
        _subSkillsComponent = null;
    }

    public MasterSkillComponent SkillComponent
    {
        get
        {
            // A null result is not kept, so an id that resolves to null is looked up again on
            // every read.
            if (_skillComponent == null)
            {
                _skillComponent = DataService<long, MasterData>.Instance.Get<MasterSkillComponent>(MainComponent);
            }

            return _skillComponent;
        }
    }


    public List<MasterSkillComponent> SubSkillsComponent
    {
        get
        {
            if (_subSkillsComponent == null)
            {
                _subSkillsComponent = new List<MasterSkillComponent>();
                foreach (var item in SubComponents)
                {
                    var subSkillComponent = DataService<long, MasterData>.Instance.Get<MasterSkillComponent>(item);
                    // Ids that resolve to null are dropped, so this list can be shorter than
                    // SubComponents. For example, ids [3, 7] where 7 does not resolve give a
                    // single item.
                    if (subSkillComponent != null)
                    {
                        _subSkillsComponent.Add(subSkillComponent);
                    }
                }
            }

            return _subSkillsComponent;
        }
    }
}
