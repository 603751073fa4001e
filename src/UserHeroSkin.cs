/*
 * Records a skin a user owns for a hero, with its stats, and looks up the skin's master data to
 * supply an animation name and description.
 */
using UnityEngine;
using System.Collections.Generic;

[FirstLetterLowercaseAttribute]
public class UserHeroSkin : UserModel
{
	public UserHeroSkin() { }

	public long MasterHeroId { get; set; }
	public long MasterHeroSkinId { get; set; }
	public List<EquipStat> Stats { get; set; }

	/// <summary>
	/// Not cached, so each read performs a fresh lookup; the getters below read it twice per call.
	/// </summary>
	public MasterHeroSkin MasterHeroSkin
	{
        get
        {
            return DataService<long, MasterData>.Instance.Get<MasterHeroSkin>(MasterHeroSkinId);
        }
    }

	public string AnimationSkinName
    {
        get
        {
            if (MasterHeroSkin != null)
            {
                return MasterHeroSkin.SkinName;
            }

            // Falls back to the game-wide default skin name when MasterHeroSkinId has no master
            // entry.
            return GameDefine.DEFAULT_SKIN_NAME;
        }
    }

	public string SkinDescription
    {
        get
        {
            if (MasterHeroSkin != null)
            {
                return MasterHeroSkin.Description;
            }

            return string.Empty;
        }
    }
}
