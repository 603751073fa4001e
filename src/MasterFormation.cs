/*
 * Formation master record holding one attribute row per level; GetAttr maps a one-based level to a
 * row and clamps levels above the row count to the last row.
 */
using System.Collections.Generic;

/// <summary>
/// MasterFormation
/// </summary>
public class MasterFormation : MasterModel
{
    public MasterFormation() { }

    /// <summary>
    /// Name
    /// </summary>
    public string Name { get; private set; }

    public FormationType Type { get; private set; }

    public List<FormationAttr> FormationAttrs { get; private set; }

    /// <summary>
    /// Image
    /// </summary>
    public long ResourceId { get; private set; }

    public FormationAttr GetAttr(int level)
    {
        if (FormationAttrs.Count == 0)
            return null;

        // For example, with 3 rows, level 5 returns index 2, the last row.
        if (level > FormationAttrs.Count)
            return FormationAttrs[FormationAttrs.Count - 1];

        // Levels are one-based, so level 1 reads index 0.
        return FormationAttrs[level - 1];
    }

    public class FormationAttr : BaseModel
    {
        public FormationAttr() { }

        public int Level { get; private set; }

        public float DefUp { get; private set; }

        public float AtkUp { get; private set; }

        public int Gold { get; private set; }

        public float SuccessRate { get; private set; }
    }
}
