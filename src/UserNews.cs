/*
 * Records which news items a user has viewed and when.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[FirstLetterLowercaseAttribute]
public class UserNews : UserMasterModel
{
	public UserNews() { }

	public List<long> ViewedNews { get; set; }
    public List<ViewedTime> ViewedTimes { get; set; }

    /// <summary>
    /// An item counts as viewed only if a matching ViewedTimes entry is at or after its UpdateDate,
    /// so an update makes it unviewed; null ViewedTimes means unviewed.
    /// </summary>
    public bool IsViewed(MasterNews news)
    {
        if (ViewedTimes != null && ViewedTimes.FirstOrDefault(x => x.Id == news.Id && x.Time >= news.UpdateDate) != null)
        {
            return true;
        }

        return false;
    }
}
