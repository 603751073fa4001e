using System.Linq;

/// <summary>
/// The arena's master data and the arena session under way.
/// </summary>
public class ArenaService : Service<ArenaService>
{
    public MasterArena MasterArena
    {
        get { return DataService<long, MasterData>.Instance.GetOne<MasterArena>(); }
    }

    public MasterSettingArena MasteSettingrArena
    {
        get { return DataService<long, MasterData>.Instance.GetOne<MasterSettingArena>(); }
    }

    /// <summary>
    /// Null while no session is known.
    /// </summary>
    public MasterArenaSession CurrentArenaSession { get; set; }

    /// <summary>
    /// Lays out the user's arena grades in the master's order: the grade that holds the user's
    /// sub-grade is Current, those before it Passed, those after it Locked. A grade the user
    /// already has (one record per master grade) keeps its reward status.
    /// </summary>
    public void InitUserGrade()
    {
        var grades = DataService<long, MasterData>.Instance.GetAll<MasterArenaGrade>().OrderBy(x => x.Id).ToList();
        var userArena = DataService<long, UserData>.Instance.GetOne<UserArena>();
        long subGrade = userArena != null ? userArena.SubGrade : 0;
        int current = grades.FindIndex(x => x.SubGrades != null && x.SubGrades.Contains(subGrade));
        var userGrades = Service<TempData>.Instance.GetAll<UserArenaGrade>();
        for (int i = 0; i < grades.Count; i++)
        {
            var status = i == current ? ArenaGradeStatusType.Current
                : (i < current ? ArenaGradeStatusType.Passed : ArenaGradeStatusType.Locked);
            var userGrade = userGrades.FirstOrDefault(x => x.MasterGradeId == grades[i].Id);
            if (userGrade == null)
            {
                Service<TempData>.Instance.PutFakeModel(new UserArenaGrade(grades[i].Id, status, i));
            }
            else
            {
                userGrade.GradeStatus = status;
                userGrade.Index = i;
            }
        }
    }
}
