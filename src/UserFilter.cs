using System.Collections.Generic;

/// <summary>
/// A filter of the master data: the conditions the user must all meet to see what it guards.
/// </summary>
public class UserFilter : MasterModel
{
    public UserFilter()
    {
    }

    public List<FilterCondition> MasterFilterConditions { get; set; }
}
