/*
 * Renders an enemy's icon card from bound properties: level and name text, a type sprite picked
 * from heroTypeList, a sprite loaded by id through AssetLoaderManager, and a row of star objects.
 * Awake collects the stars from goGroupStar's children. OnUpdateRarity later shows as many stars
 * as the rarity's ToInt value and shifts the row sideways. A visibility change also toggles the
 * whole GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using TMPro;

public class EnemyIconView : EnemyIconViewBase
{
    public TextMeshProUGUI txtLevel;
    public TextMeshProUGUI txtName;
    public UnityEngine.UI.Image imgHeroIcon;
    public UnityEngine.UI.Image imgHeroTypeIcon;
    [Tooltip("group of gameobject known as star of hero")]
    public GameObject goGroupStar;
    Transform _tranGroundRarity;
    /// <summary>
    /// Filled in Awake with goGroupStar's children in hierarchy order, so index i is star i+1.
    /// </summary>
    List<GameObject> rarityList = new List<GameObject>(6);
    [Tooltip("list of Sprite known as type of hero")]
    public List<Sprite> heroTypeList = new List<Sprite>(5);
    /// <summary>
    /// Horizontal offset applied per star not shown, used by OnUpdateRarity.
    /// </summary>
    public float StartWidth = 8;
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public void Awake()
    {
        // Start empty; with no goGroupStar the list stays empty and OnUpdateRarity returns at
        // once.
        rarityList.Clear();
        if (goGroupStar == null)
            return;
        for (int i = 0; i < goGroupStar.transform.childCount; i++)
        {
            GameObject child = goGroupStar.transform.GetChild(i).gameObject;
            rarityList.Add(child);
        }
        _tranGroundRarity = goGroupStar.transform;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(this.gameObject, arg1);
    }

    public override void HeroChanged(HeroEnemy arg1)
    {
        
    }

    public override void HeroTypeChanged(HeroType arg1)
    {
        SetImage(this.imgHeroTypeIcon, GetSpriteTypeHero(arg1));
    }

    public override void IconChanged(long arg1)
    {
        // The sprite is applied inside the callback, whenever the loader delivers it.
        AssetLoaderManager.Instance.LoadSprite(arg1, (spr)=>
        {
            SetImage(this.imgHeroIcon, spr);
        }, false);
    }

    public override void LevelChanged(int arg1)
    {
        // arg1 + "" turns the level into a string for the localized ICON_LEVEL_FORMAT template.
        Utilities.SetText(this.txtLevel, arg1 + "", Localize.Get("ICON_LEVEL_FORMAT"));
    }

    public override void NameChanged(string arg1)
    {
        Utilities.SetText(txtName, arg1, "{0}");
    }

    public override void RarityChanged(RarityType arg1)
    {
        OnUpdateRarity(arg1);
    }
    /// <summary>
    /// Maps types to heroTypeList by position: Attack 0, Balanced 1, Defence 2, Magic 3, Support 4.
    /// Any other type, or a null or empty list, gives null.
    /// </summary>
    public virtual Sprite GetSpriteTypeHero(HeroType type)
    {
        if (heroTypeList == null || heroTypeList.Count == 0)
        {
            return null;
        }
        switch (type)
        {
            case HeroType.Attack:
                {
                    return heroTypeList[0];
                }
            case HeroType.Balanced:
                {
                    return heroTypeList[1];
                }
            case HeroType.Defence:
                {
                    return heroTypeList[2];
                }
            case HeroType.Magic:
                {
                    return heroTypeList[3];
                }
            case HeroType.Support:
                {
                    return heroTypeList[4];
                }
            default:
                {
                    break;
                }
        }
        return null;
    }
    public virtual void OnUpdateRarity(RarityType rarity)
    {
        if (rarityList == null || rarityList.Count == 0)
            return;
        // Stars whose index is below this count are shown, the rest hidden.
        var numStr = rarity.ToInt();
        for (int index = 0; index < GameDefine.MAX_HERO_RARITY; index++)
        {
            // The loop ends at the first slot without a star, and returning here also leaves the
            // row's position unchanged.
            if (index > rarityList.Count - 1 || rarityList[index] == null)
                return;

            if (rarityList[index] != null)
                Utilities.SetActiveScale(rarityList[index], (index < numStr));
        }

        if (this._tranGroundRarity == null)
        {
            return;
        }
        // The offset grows with each star not shown. With a maximum of 6, a rarity of 4 and
        // StartWidth 8, x = (6 - 4) * 8 = 16; y is kept, and z becomes 0.
        float value = (GameDefine.MAX_HERO_RARITY - numStr) * StartWidth;
        this._tranGroundRarity.localPosition = new Vector3(value, this._tranGroundRarity.localPosition.y);
    }
}
