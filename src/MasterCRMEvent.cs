using System.Collections.Generic;

public class MasterCRMEvent : MasterModel {
	private List<MasterCRMPartnerTrigger> _partnerTriggers;
	private MasterCRMPartner _partner;

	public string Name { get; private set; }
	public string Description { get; private set; }
	public MasterCRMEventType EventType { get; private set; }
	public long PartnerIOSID { get; private set; }
	public long PartnerADRID { get; private set; }
	public long StartDate { get; private set; }
	public long EndDate { get; private set; }
	public List<long> UserFilters { get; private set; }
	public int Priority { get; private set; }

	public int NumberFullMember { get; private set; }
	public bool IsFullMemberReception { get; private set; }
	public long ImageReception { get; private set; }
	public long ImageDownloadAppReception { get; private set; }
	public long ImageBanner1Reception { get; private set; }
	public string NoteReception { get; private set; }
	public List<long> PartnerTriggers { get; private set; }
	public string ApiGetUrlReception { get; private set; }
	public long ImageAttracing { get; private set; }
	public long ImageBanner1Attracing { get; private set; }
	public string NoteAttracing { get; private set; }
	public List<long> AppTriggers { get; private set; }

	/// <summary>
	/// Resolved once from the PartnerTriggers ids. Ids with no trigger record are skipped.
	/// </summary>
	public List<MasterCRMPartnerTrigger> MasterPartnerTriggers { 
		get {
			if (_partnerTriggers == null) {
				_partnerTriggers = new List<MasterCRMPartnerTrigger>();
				foreach (var id in PartnerTriggers) {
					var partnerTrigger = DataService<long, MasterData>.Instance.Get<MasterCRMPartnerTrigger>(id);
					if (partnerTrigger != null) {
						_partnerTriggers.Add(partnerTrigger);
					}
				}
			}
			return _partnerTriggers;
		}
	}

	/// <summary>
	/// Cached after the first lookup. A null result is not cached, so it is looked up again on the
	/// next read.
	/// </summary>
	public MasterCRMPartner Partner {
		get {
			if (_partner == null) {
				var id = PartnerADRID;
#if UNITY_IOS
				id = PartnerIOSID;
#endif
				_partner = DataService<long, MasterData>.Instance.Get<MasterCRMPartner>(id);
			}
			return _partner;
		}
	}

	/// <summary>
	/// ALL counts as reception, and it also counts as attracting below.
	/// </summary>
	public bool IsReception {
		get {
			return EventType == MasterCRMEventType.Reception || EventType == MasterCRMEventType.ALL;
		}
	}

	public bool IsAttracing {
		get {
			return EventType == MasterCRMEventType.Attracting || EventType == MasterCRMEventType.ALL;
		}
	}

	public bool IsTimeAvailable() {
		return TimeHelper.CheckNowIsInTime (StartDate, EndDate);
	}

	/// <summary>
	/// Drops the cached triggers and partner so they are looked up again on the next read.
	/// </summary>
	public override void ResetCache () {
		_partnerTriggers = null;
		_partner = null;
	}
}
