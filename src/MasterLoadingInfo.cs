/*
 * Holds the text and image data for a loading screen entry of a given LoadingBattleType: a
 * character's name, speech, description, image id and CV string, plus a tip's name, description
 * and CV string.
 */
using UnityEngine;
using System;

public class MasterLoadingInfo : MasterModel
{
	public string Name {
		get;
		set;
	}

	public LoadingBattleType Type {
		get;
		set;
	}

	public string CharName {
		get;
		set;
	}

	public string Speech {
		get;
		set;
	}

	public string CharDescription {
		get;
		set;
	}

	public long CharImg {
		get;
		set;
	}

	public string CharCV {
		get;
		set;
	}

	public string TipName {
		get;
		set;
	}

	public string TipDescription {
		get;
		set;
	}

	public string TipCV {
		get;
		set;
	}

}
