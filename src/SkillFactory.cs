/// <summary>
/// A lazily created single factory for battle skills. Each call builds a new SkillBattle or
/// SkillBattlePassive from the given master skill data and leader view model. The factory keeps no
/// cache or shared state between calls.
/// </summary>
public class SkillFactory {
	#region Variables
    private static SkillFactory _instance;
    #endregion

	#region Contructors
    private SkillFactory() {

    }
    #endregion

    #region Properties
    public static SkillFactory Instance
    {
        get
        {
            return _instance ?? (_instance = new SkillFactory());
        }
    }
    #endregion

    #region Public methods

    public SkillBattle CreateSkillBattle(MasterSkillActive masterSkill, LeaderBattleViewModel leader)
    {
        SkillBattle realSkill = null;
        realSkill = new SkillBattle(masterSkill, leader);

        return realSkill;
    }

    public SkillBattlePassive CreateSkillBattlePassive(MasterSkillPassive masterSkill, LeaderBattleViewModel leader)
    {
        return new SkillBattlePassive(masterSkill, leader);
    }
    #endregion

    #region Private methods
    #endregion

    #region Coroutines
    #endregion
}
