/// <summary>
/// Maps each battle moment to a long voice id: two attacks, a critical hit, five skill slots,
/// cheering, taking damage, death and deck selection. MasterHeroBase fetches this record by its
/// Voice id.
/// </summary>
public class MasterHeroVoice : MasterModel
{
	public long VoiceAtk1{
		get;
		set;
	}

	public long VoiceAtk2{
		get;
		set;
	}

	public long VoiceCrit {
		get;
		set;
	}

	public long VoiceSkill1 {
		get;
		set;
	}

	public long VoiceSkill2 {
		get;
		set;
	}

	public long VoiceSkill3 {
		get;
		set;
	}

	public long VoiceSkill4 {
		get;
		set;
	}

	public long VoiceSkill5 {
		get;
		set;
	}

	public long VoiceCheer {
		get;
		set;
	}

	public long VoiceDamaged {
		get;
		set;
	}

	public long VoiceDeath {
		get;
		set;
	}

	public long VoiceSelectDeck {
		get;
		set;
	}
}
