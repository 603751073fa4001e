/*
 * Orders hero icon view models by the UserHero each one wraps. HeroIconComparer and
 * HeroIconMiniComparer differ only in the view model type they cast to, and both delegate to the
 * shared CompareMaster, so both kinds of icon sort by one rule.
 */
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class HeroViewModel : HeroViewModelBase
{
    public HeroViewModel(string id) : base(id)
    {
    }

    public class HeroIconComparer : IComparer<ViewModel>
    {
        public int Compare(ViewModel x, ViewModel y)
        {
            HeroIconViewModel xHeroIcon = x as HeroIconViewModel;
            HeroIconViewModel yHeroIcon = y as HeroIconViewModel;
            if (xHeroIcon != null && yHeroIcon != null)
            {
                UserHero heroModelX = xHeroIcon.Hero;
                UserHero heroModelY = yHeroIcon.Hero;
                if (heroModelX != null && heroModelY != null) return CompareMaster(heroModelX, heroModelY);
            }

            // A view model of the wrong type, or a missing Hero on either side, counts as equal,
            // so such items get no defined place in the sort.
            return 0;
        }

        /// <summary>
        /// Sorts ascending by master id, then by rarity, then by hero id. For two heroes of one
        /// master with rarities 3 and 5, the result is negative, so the rarity-3 hero comes first.
        /// </summary>
        public static int CompareMaster(UserHero x, UserHero y)
        {
            var ret = x.Master.Id.CompareTo(y.Master.Id);
            if (ret == 0)
            {
                ret = x.HeroAttr.Rarity.CompareTo(y.HeroAttr.Rarity);
                if (ret == 0) ret = x.Id.CompareTo(y.Id);
            }

            return ret;
        }
    }

    public class HeroIconMiniComparer : IComparer<ViewModel>
    {
        public int Compare(ViewModel x, ViewModel y)
        {
            HeroIconMiniViewModel xHeroIcon = x as HeroIconMiniViewModel;
            HeroIconMiniViewModel yHeroIcon = y as HeroIconMiniViewModel;
            if (xHeroIcon != null && yHeroIcon != null)
            {
                UserHero heroModelX = xHeroIcon.Hero;
                UserHero heroModelY = yHeroIcon.Hero;
                if (heroModelX != null && heroModelY != null)
                    return HeroIconComparer.CompareMaster(heroModelX, heroModelY);
            }

            return 0;
        }
    }
}
