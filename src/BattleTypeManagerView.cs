/*
 * Creates the battle view for the current battle type and wires it into the scene. Start executes
 * CreateBattleType on its view model. CreateBattleTypeViewExecuted takes a battle view model,
 * instantiates the prefab for its type under this transform and registers the result on
 * BattleManager. It then hands that view the shared camera, prefabs and containers held here.
 * Finally it requests the loading view, calls EventSystemManager.Unlock and sets the home
 * service's main screen to Battle.
 */
using Core.MVVM;
using UnityEngine;

public class BattleTypeManagerView : BattleTypeManagerViewBase {
 
    /// <summary>
    /// Prefabs per battle type, chosen in GetBattleView. battlePVP also serves as the fallback for
    /// any type without a case.
    /// </summary>
    public GameObject battlePVP;
    public GameObject battleReview;
    public GameObject battleTutorial;
    public GameObject battleCampaign;
    public GameObject battleReplay;
    public GameObject battleDungeon;
    public GameObject battleCastleTower;
    public GameObject battleCastleRush;
    public GameObject battleSpecialBossRealtime;
    public GameObject battleArenaFriend;
    public GameObject battleRaid;
    public GameObject battleTest20Heroes;
    public GameObject battleTestMissionBalance;
    /// <summary>
    /// Assigned to each created battle view's Camera.
    /// </summary>
    public CameraWork CameraWork;
    public GameObject canvas;
    /// <summary>
    /// These containers and the two prefabs below are assigned to each created battle view by
    /// reference.
    /// </summary>
    public GameObject HealthBarOfAllCharacter;
    public GameObject Souls;
    public GameObject Animations;
    public GameObject CaptureSkillIconPrefab;
    public GameObject SoulPrefab;

    /// <summary>
    /// Instantiates the prefab for battle.BattleType under this transform and binds it to battle.
    /// BattleReplayPVP uses battleReplay. The result is cast with as, so it is null if the
    /// instantiated view is not a BattleView.
    /// </summary>
    private BattleView GetBattleView(BattleViewModel battle){

        BattleView battleView = null;
        switch (battle.BattleType)
        {
            case BattleType.BattlePVP:
                battleView = MVVM.InstantiateView(this.transform, battle, battlePVP) as BattleView;
                break;
            case BattleType.BattleReview:
                battleView = MVVM.InstantiateView(this.transform, battle, battleReview) as BattleView;
                break;
            case BattleType.BattleTutorial:
                battleView = MVVM.InstantiateView(this.transform, battle, battleTutorial) as BattleView;
                break;

            case BattleType.BattleCampaign:
                battleView = MVVM.InstantiateView(this.transform, battle, battleCampaign) as BattleView;
                break;

            case BattleType.BattleReplayPVP:
                battleView = MVVM.InstantiateView(this.transform, battle, battleReplay) as BattleView;
                break;

            case BattleType.BattleDungeon:
                battleView = MVVM.InstantiateView(this.transform, battle, battleDungeon) as BattleView;
                break;  
            case BattleType.BattleCastleTower:
                battleView = MVVM.InstantiateView(this.transform, battle, battleCastleTower) as BattleView;
                break;  
            case BattleType.BattleCastleRush:
                battleView = MVVM.InstantiateView(this.transform, battle, battleCastleRush) as BattleView;
                break;

            case BattleType.BattleSpecialBossRealtime:
                battleView = MVVM.InstantiateView(this.transform, battle, battleSpecialBossRealtime) as BattleView;
                break;
                
            case BattleType.BattleTest20Heroes:
                battleView = MVVM.InstantiateView(this.transform, battle, battleTest20Heroes) as BattleView;
                break;
            case BattleType.BattleTestMissionBalance:
                battleView = MVVM.InstantiateView(this.transform, battle, battleTestMissionBalance) as BattleView;
                break;

            case BattleType.BattleArenaFriend:
                battleView = MVVM.InstantiateView(this.transform, battle, battleArenaFriend) as BattleView;
                break;

            case BattleType.BattleRaid:
                battleView = MVVM.InstantiateView(this.transform, battle, battleRaid) as BattleView;
                break;

            default:
                battleView = MVVM.InstantiateView(this.transform, battle, battlePVP) as BattleView;
                break;
        }
        return battleView;
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);

    }

    public override void Bind(){
        base.Bind();

    }

    public override void AfterBind()
    {
        base.AfterBind();

        Cheater.AddLogDebug("AfterBind battleTypeManager");
    }

    protected override void Start()
    {
        base.Start();

        Cheater.AddLogDebug("startttttt battleTypeManager");

        // Starts battle creation once this view's base Start has run.
        BattleTypeManager.ExecuteCreateBattleType();
    }

    public override void CreateBattleTypeViewExecuted(CreateBattleTypeViewCommand command)
    {
        base.CreateBattleTypeViewExecuted(command);
        var battle = command.Argument;

        // Deletes the log file each time a battle view is created.
        Logger.DeleteLogFile();

        BattleView dt = GetBattleView(command.Argument);
        dt.transform.SetParent(this.gameObject.transform);

        // Sets the new view as the current battle on BattleManager. The effect views read it
        // through BattleManager.Instance.battle.
        BattleManager.Instance.battle = dt;

        //Share camera
        dt.Camera = this.CameraWork;
        dt.captureSkillIconPrefab = CaptureSkillIconPrefab;
        dt.SoulPrefab = SoulPrefab;
        dt.HealthBarOfAllCharacter = HealthBarOfAllCharacter;
        dt.Souls = Souls;
        dt.Animations = Animations;

        // The loading view is requested only after the view has its camera and shared objects.
        battle.Execute(new CreateLoadingViewCommand());

        EventSystemManager.Instance.Unlock();
        Service<HomeService>.Instance.MainScreen = MainScreenEnum.Battle;
    }

}
