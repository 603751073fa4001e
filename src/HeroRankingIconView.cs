/*
 * Shows a hero icon, rank text and name for one ranking entry. HeroIconChanged creates the icon
 * view, and NumChanged stores the rank number. HeroRankChanged fills the text and either loads the
 * ranked hero into the icon or clears it. The static GetTextRank builds the rank label, and the
 * animated entry view uses it too.
 */
using UnityEngine;
using TMPro;

public class HeroRankingIconView : HeroRankingIconViewBase
{
    public GameObject HeroIconPrefab;
    public TextMeshProUGUI Rank;
    public TextMeshProUGUI Name;

    private int _num;

    public override void HeroIconChanged(HeroIconViewModel arg1)
    {
        if (arg1 != null)
        {
            uFrame.MVVM.Views.ViewBase viewBase = InstantiateView(HeroIconPrefab, arg1);
            viewBase.transform.SetParent(transform);
            viewBase.transform.localPosition = Vector3.zero;
            viewBase.transform.localScale = Vector3.one * 1.2f;
            viewBase.gameObject.SetActive(true);

            // Moving the rank text and the name's parent to the end of the sibling order draws
            // them on top of the new icon.
            Rank.transform.SetAsLastSibling();
            Name.transform.parent.SetAsLastSibling();
        }
    }

    public override void HeroRankChanged(HeroRank heroRank)
    {
        base.HeroRankChanged(heroRank);

        HeroIconViewModel viewModel = HeroRankingIcon.HeroIcon;
        if (viewModel != null)
        {
            Rank.text = GetTextRank(_num, heroRank);
            if (heroRank == null)
            {
                // Setting Attack before None makes the final assignment a real change even when
                // the type was already None. A binding that reacts only to changes therefore still
                // sees it.
                viewModel.HeroType = HeroType.Attack;
                viewModel.HeroType = HeroType.None;
                viewModel.Hero = null;
                viewModel.ExecuteOnInitHeroIcon();
                Name.text = string.Empty;
            }
            else
            {
                if (heroRank.MasterHeroId > 0)
                {
                    UserHero userHero = Service<TutorialService>.Instance.CreateUserHeroMinRarity(heroRank.MasterHeroId);
                    if (userHero != null)
                    {
                        viewModel.Hero = userHero;
                        viewModel.ExecuteOnInitHeroIcon();

                        Name.text = userHero.MasterHero.Name;
                    }
                }
            }
        }
    }

    public override void NumChanged(int arg1)
    {
        base.NumChanged(arg1);
        _num = arg1;
    }

    public static string GetTextRank(int rank, HeroRank heroRank)
    {
        // Builds the rank label and appends either New, an upward change or a downward change,
        // with New taking precedence. Rank 3 with Change -2 gives 3位(↓2), and Change 0 adds
        // nothing.
        string txt = string.Format("{0}位", rank);
        if (heroRank != null)
        {
            if (heroRank.IsNew)
            {
                txt += "(New)";
            }
            else if (heroRank.Change > 0)
            {
                txt += string.Format("(↑{0})", heroRank.Change);
            }
            else if (heroRank.Change < 0)
            {
                txt += string.Format("(↓{0})", Mathf.Abs(heroRank.Change));
            }
        }
        return txt;
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
}
