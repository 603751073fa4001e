/*
 * Fills one reward entry. When Reward changes, every optional widget is first hidden. The switch
 * then shows the parts that reward type needs, such as rarity stars, equipment stats, equipment
 * type and hero type icon, and picks the label text and icon id. The label is then set and the
 * icon sprite is loaded asynchronously.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using TMPro;

public class BattleRewardItemView : BattleRewardItemViewBase
{
    public Image ImgIcon;
    public GameObject Rarity;
    public Text LbInfo;

    //8.4追加

    public TextMeshProUGUI AttrTittle;   //項目名
    public TextMeshProUGUI AttrNum;      //実数

    public GameObject AttrEquip;    //装備バフあり
    public GameObject NotEquip;

    public SpriteSheet ImgGround;
    public SpriteSheet ImgBorder;
    public GameObject[] Stars;
    public GameObject[] Types;

    //装備のＩｃｏｎ修正。
    public Image ImgIconEquip;
    public GameObject IconEquip;
    public GameObject NotIconEquip;

    public Image imgHeroTypeIcon;
    [Tooltip("list of Sprite known as type of hero")]
    public List<Sprite> heroTypeList = new List<Sprite>(6);

    /// <summary>
    /// Hero types map to fixed slots 0 to 5 of heroTypeList, so the list needs six sprites in this
    /// order. An empty or null list, or an unlisted type, gives null.
    /// </summary>
    private Sprite GetSpriteTypeHero(HeroType type)
    {
        if (this.heroTypeList == null || this.heroTypeList.Count == 0)
        {
            return null;
        }

        switch(type)
        {
            case HeroType.Attack:
                return this.heroTypeList[0];
            case HeroType.Balanced:
                return this.heroTypeList[1];
            case HeroType.Defence:
                return this.heroTypeList[2];
            case HeroType.Magic:
                return this.heroTypeList[3];
            case HeroType.Support:
                return this.heroTypeList[4];
            case HeroType.Rainbow:
                return this.heroTypeList[5];
        }

        return null;
    }

    private void SetTypeHero(HeroType type)
    {
        ViewBase.SetImage(this.imgHeroTypeIcon, this.GetSpriteTypeHero(type));
    }

    private void SetTypeEquip(EquipType type)
    {
        // Only the Types entry whose index equals the equipment type's integer value stays active.
        int index = type.ToInt();
        for (int i = 0; i < Types.Length; i++)
        {
            Types[i].SetActive(i == index);
        }
    }

    private void SetRarityEquip(RarityType rarityType)
    {
        // Stars below the rarity index are shown, so rarity 4 lights stars 0 to 3.
        int index = rarityType.ToInt();
        for (int i = 0; i < Stars.Length; i++)
        {
            if (Stars[i] != null)
            {
                Stars[i].SetActive(i < index);
            }
        }

        if (ImgGround != null && ImgBorder != null)
        {
            // The background variant is the rarity index minus 3, clamped to 0..3. For example, 2
            // gives 0, 5 gives 2 and 8 gives 3.
            int value = index - 3;//index in array
            value = Mathf.Clamp(value, 0, 3);

            ImgGround.SpriteName = string.Format("equip_ground_{0}", value);
            ImgBorder.SpriteName = string.Format("equip_border_{0}", value);
        }
    }


    private void SetRarity(RarityType rarity)
    {
        // Hero rarity uses the children of Rarity instead of Stars, showing as many children as
        // the rarity value.
        for (int i = 0; i < this.Rarity.transform.childCount; i++)
        {
            var rarityIcon = this.Rarity.transform.GetChild(i).gameObject;
            ViewBase.SetActive(rarityIcon.gameObject, i < rarity.ToInt());
        }
    }

    /// <summary>
    /// Switches between the equipment icon pair and the plain icon pair.
    /// </summary>
    private void SetActiveEquip(bool isEquip = false)
    {
        ViewBase.SetActive(this.IconEquip, isEquip);
        ViewBase.SetActive(this.NotIconEquip, !isEquip);
    }

	/// <summary>
	/// A null reward leaves the view unchanged.
	/// </summary>
	public override void RewardChanged (RecieveReward arg1)
	{
		if (arg1 != null) {

			// If a case sets nothing, the label stays empty and the icon id stays 0.
			string lbText = string.Empty;
            long iconId = 0;
			var masterSetting = DataService<long,MasterData>.Instance.GetOne<MasterSettingResource> ();

            //set Rarity deactive
            ViewBase.SetActive(this.Rarity, false);
            //装備のObj。表示切替。
            ViewBase.SetActive(this.AttrEquip, false); 
            // Resetting each optional part before the switch stops a view reused for another
            // reward type from showing stale widgets.
            ViewBase.SetActive (this.NotEquip, false);
            this.SetActiveEquip(false);
            // imgHeroTypeIcon is used without a null check, so it must be assigned.
            ViewBase.SetActive(this.imgHeroTypeIcon.gameObject, false);

			switch(arg1.Type){
				case RewardType.Equip:
                    //装備は、バフ表示のみ
                    ViewBase.SetActive(this.Rarity, true);

                    //アトリビュート表示だけyes。
                    ViewBase.SetActive(this.AttrEquip, true);
                    this.SetActiveEquip(true);

					// If the reward is not a UserEquip, the equipment widgets stay shown with an
					// empty label and icon id 0.
					var equip = arg1.Reward as UserEquip;
					if (equip != null) {

						lbText = equip.Master.Name;
						iconId = equip.Master.IconId;//master equip
                        AttrTittle.text = EquipController.GetStatNames(equip);
                        AttrNum.text = EquipController.GetStatValues(equip);
                        this.SetRarityEquip(equip.Master.Rarity);      //設定/show gui
                        this.SetTypeEquip(equip.Master.Type);


                        // Equipment loads its icon into ImgIconEquip as well; ImgIcon below gets
                        // the same id.
                        AssetLoaderManager.Instance.LoadSprite(iconId, (spr)=>{
                            ViewBase.SetImage(this.ImgIconEquip, spr);},false);




					}
				break;
				case RewardType.Hero:
                    ViewBase.SetActive(this.Rarity, true);

                    ViewBase.SetActive(this.NotEquip, true);

					var hero = arg1.Reward as UserHero;
					if (hero != null) {
                        ViewBase.SetActive(this.imgHeroTypeIcon.gameObject, true);
						lbText = hero.MasterHero.Name;
						// The skin icon matching the hero's rarity is preferred, with the hero's
						// base icon as the fallback.
						var heroSkin = hero.MasterHero.GetHeroSkinByRarity (hero.Rarity);
						if (heroSkin != null) {
							iconId = heroSkin.SkinIcon;
                        } else {
                            iconId = hero.MasterHero.MasterHeroIcon;
                        }
                        this.SetRarity(hero.Rarity);
                        this.SetTypeHero(hero.MasterHero.Type);
                    }
					break;
				case RewardType.Misc:
					var misc = arg1.Reward as UserMisc;
					if (misc != null) {
						
						lbText = misc.Master.Name;
						iconId = misc.Master.IconId;
					}
				break;
				case RewardType.Material:
                    ViewBase.SetActive(this.NotEquip, true);
					var material = arg1.Reward as UserMaterial;
					if (material != null) {
						
						// The label is the name, a blank line, then the quantity, so quantity 3
						// ends in "×3個".
						lbText = material.Master.Name + "\n \n×" + material.Quantity + "個";//materialで問題なし#限界突破aアイテムのID返す。→名前表示。
						iconId = material.Master.IconId;
					}
				break;

				case RewardType.Gold:
				iconId = masterSetting.GetImage ("Gold");
				// Currency rewards carry their amount boxed as a long, and this unboxing needs
				// exactly that type.
				lbText = ((long)arg1.Reward).ToString();
				break;

				case RewardType.Ruby:
				iconId = masterSetting.GetImage ("Ruby");
				lbText = ((long)arg1.Reward).ToString();
				break;

				case RewardType.Honor:
				iconId = masterSetting.GetImage ("Honor");
				lbText = ((long)arg1.Reward).ToString();
				break;

                case RewardType.Topaz:
                    iconId = masterSetting.GetImage("Topaz");
                    lbText = ((long)arg1.Reward).ToString();
                    break;

				case RewardType.Ticket:
					var ticket = arg1.Reward as UserTicket;
					if (ticket != null) {

						iconId = ticket.Master.Icon;
						lbText = ticket.Master.Description;
					}
				break;

				case RewardType.AdditionalAvatar:
					var avatar = arg1.Reward as UserHeroSkin;
					if (avatar != null) {

                        // Only the hero type icon object is shown here; this case does not set its
                        // sprite.
                        ViewBase.SetActive(this.imgHeroTypeIcon.gameObject, true);

						lbText = avatar.SkinDescription;
						var masterAvatar = avatar.MasterHeroSkin;
						if (masterAvatar != null) {
							iconId = masterAvatar.SkinIcon;
						}
					}
				break;
			}

			ViewBase.SetText (this.LbInfo, lbText);

            // Loads the sprite asynchronously and applies it in the callback; the final argument
            // is false.
            AssetLoaderManager.Instance.LoadSprite (iconId, (spr)=>{
				ViewBase.SetImage(this.ImgIcon, spr);
            },false);
		}
	}
}
