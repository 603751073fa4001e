/// <summary>
/// Chapter item
/// </summary>
public class ChapterItem: BaseModel
{
    /// <summary>
    /// ChapterPositionPrefab is filled from the stage_position_button column.
    /// </summary>
    public ChapterItem() { }

    /// <summary>
    /// 000000	1	INT32	index
    /// </summary>
    public int Index { get; set; }


    /// <summary>
    /// 000004	2	INT32	chapterId
    /// </summary>
    public long ChapterId { get; set; }


    /// <summary>
    /// 000018	7	INT32	stage_position_button
    /// </summary>
    public long ChapterPositionPrefab { get; set; }
}
