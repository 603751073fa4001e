using com.lanbeto.aya2.flatbuffers.multi;


/// <summary>
/// Master data for battle real time mode
/// 000004	2	INT32	wave

/// 000014	5	INT32	def_panel_point
/// 000018	6	INT32	atk1_panel_point
/// 00001C	7	INT32	atk2_panel_point
/// 000020	8	INT32	support_panel_point
/// 000024	9	INT32	all_panel_point

/// </summary>
public class MasterBattleRealtimeMode : BaseModel
{
    /// <summary>
    /// Wave is a long although the column is INT32; the value is widened when read, so code
    /// comparing it with int wave counters needs a cast.
    /// </summary>
    public MasterBattleRealtimeMode() { }

    /// <summary>
    /// Difficult mode
    /// </summary>
    public BattleMultiDifficultType DifficultMode { get; set; }

    /// <summary>
    /// Wave
    /// 000004	2	INT32	wave
    /// </summary>
    public long Wave { get; set; }

    /// <summary>
    /// Defence panel point
    /// 000014	5	INT32	def_panel_point
    /// </summary>
    public int DefPanelPoint { get; set; }

    /// <summary>
    /// Attack 1 panel point
    /// 000018	6	INT32	atk1_panel_point
    /// </summary>
    public int Atk1PanelPoint { get; set; }

    /// <summary>
    /// Attack 2 panel point
    /// 00001C	7	INT32	atk2_panel_point
    /// </summary>
    public int Atk2PanelPoint { get; set; }

    /// <summary>
    /// support panel point
    /// 000020	8	INT32	support_panel_point
    /// </summary>
    public int SupportPanelPoint { get; set; }

    /// <summary>
    /// All panel point
    /// 000024	9	INT32	all_panel_point
    /// </summary>
    public int AllPanelPoint { get; set; }
}
