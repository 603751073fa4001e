/*
 * Plain holder pairing a UserHero with its selection callback and HeroIconMiniHandler.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HeroIconMiniData
{
    public UserHero UserHero = null;
    public System.Action<HeroIconMiniHandler> SelectThisHero = null;
    public HeroIconMiniHandler Handler = null;
}
