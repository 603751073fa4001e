/*
 * Picks a hero's default skin locally and asks the server to change the current skin.
 * SetDefaultSkin only sets CurrentSkinId on the hero, while SetCurrentSkin sends a
 * HeroChangeSkinRequest and leaves any local update to the caller's callback.
 */
using System;
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using UnityEngine;

public class HeroSkinService : Service<HeroSkinService>
{
    public HeroSkinService()
    {
    }

    public void SetDefaultSkin(UserHero userHero)
    {
        if (userHero == null) return;

        // Takes the first entry in enumeration order; with no unlocked skins, CurrentSkinId keeps
        // its value.
        var skins = userHero.UnlockRaritySkins;
        if (skins.Count > 0)
        {
            var firstSkin = new KeyValuePair<long, MasterHeroSkin>();
            foreach (var heroSkin in skins)
            {
                firstSkin = heroSkin;
                break;
            }
            userHero.CurrentSkinId = firstSkin.Key;
        }
    }

    public void SetCurrentSkin(UserHero userHero, MasterHeroSkin skin, System.Action callback)
    {
        var request = new HeroChangeSkinRequest()
        {
            HeroId = userHero.Id,
            SkinId = skin.Id
        };
        request.Request(callback, null);
    }
}
