/*
 * Banner record with image, time window, action, parameter and priority; IsValidNow checks whether
 * the current time falls between StartDate and EndDate.
 */
using System;

public class MasterBanner : MasterModel {
	public bool AlwaysFirst { get; set; } // Show banner này ở vị trí đầu tiên

	public string Name { get; private set; }
	public long Image { get; private set; }
	public long StartDate { get; set; }
	public long EndDate { get; set; }
	public BannerAction Action { get; set; }
	public string Param1 { get; set; }
	public int Priority { get; set; }

	public bool IsValidNow() {
		return TimeHelper.CheckNowIsInTime(StartDate, EndDate);
	}
}
