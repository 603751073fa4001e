/*
 * A column-name-to-value map holding one table row.
 */
using System.Collections.Generic;

public class DataRow : Dictionary<string, object>
{
    public DataRow()
    {
    }

    /// <summary>
    /// Hides the dictionary indexer: reading a missing column returns null instead of throwing, and
    /// writing adds or overwrites.
    /// </summary>
    public object this[string column]
    {
        get
        {

            if (ContainsKey(column))
            {
                return base[column];
            }
            else
            {
                return null;
            }
        }
        set
        {
            if (ContainsKey(column))
            {
                base[column] = value;
            }
            else
            {
                Add(column, value);
            }
        }
    }
}
