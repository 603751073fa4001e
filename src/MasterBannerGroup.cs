/*
 * Group of banner ids with its own time window. ListBanner and ListBannerCustom each resolve the
 * Banners ids once into a separate cached list in id order, and ResetCache clears both so the next
 * read looks them up again.
 */
using System.Collections.Generic;

public class MasterBannerGroup : MasterModel {
	public string Name { get; private set; }
	public string Description { get; private set; }
	public long StartDate { get; set; }
	public long EndDate { get; set; }
	public List<long> Banners { get; set; }

	private List<MasterBanner> _listBanner;
	private List<MasterBanner> _listBannerCustom;

	#region Cache
	public override void ResetCache () {
		base.ResetCache ();
		_listBanner = null;
		_listBannerCustom = null;
	}
	#endregion

	public bool IsValidNow() {
		return TimeHelper.CheckNowIsInTime(StartDate, EndDate);
	}

	public List<MasterBanner> ListBanner {
		get {
			if (_listBanner == null) {
				_listBanner = new List<MasterBanner> ();
				// Lookup results are added without a null check, so each list holds one entry per
				// id.
				foreach (var bannerId in Banners) {
					var banner = DataService<long, MasterData>.Instance.Get<MasterBanner> (bannerId);
					_listBanner.Add (banner);
				}
			}
			return _listBanner;
		}
	}

	/// <summary>
	/// Built the same way as ListBanner but as its own list object, so changes made to one list do
	/// not show in the other.
	/// </summary>
	public List<MasterBanner> ListBannerCustom {
		get {
			if (_listBannerCustom == null) {
				_listBannerCustom = new List<MasterBanner> ();
				foreach (var bannerId in Banners) {
					var banner = DataService<long, MasterData>.Instance.Get<MasterBanner> (bannerId);
					_listBannerCustom.Add (banner);
				}
			}
			return _listBannerCustom;
		}
	}
}
