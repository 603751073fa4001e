/*
 * Presents one newly obtained equipment reward. On show with an equip set, it writes the name and
 * up to two stat lines, loads the icon into every image in _Equips, plays a sound and starts SHOW
 * through the animator helper. When the helper raises its first custom event, the rarity animator
 * plays the state named after the equip's rarity and the new-equip animator plays SHOW. The name
 * and value helpers walk the same first two stats, so their lines pair up. On hide, the sound
 * stops and the three animators return to IDLE.
 */
using uFrame.MVVM;
using UnityEngine;
using UniRx;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine.UI;

public class GachaNewEquipAnimView : GachaNewEquipAnimViewBase
{
    public List<Image> _Equips;

    public TextMeshProUGUI _TxtName;
    public TextMeshProUGUI _TxtInfoValue;
    public TextMeshProUGUI _TxtInfoName;

    public Animator _AnimatorRarity;
    public Animator _AnimatorNewEquip;

    public AnimatorHelper _AnimatorGachaNewEquipHelper;

    private void SetInfoUserEquip(UserEquip equip)
    {
        Utilities.SetText(_TxtName, equip.Master.Name);
        Utilities.SetText(_TxtInfoName, GetStatNames(equip));
        Utilities.SetText(_TxtInfoValue, GetStatValues(equip));

        // The icon loads asynchronously; the same sprite is assigned to every image in the list.
        AssetLoaderManager.Instance.LoadSprite(equip.Master.IconId, spr =>
        {
            if(_Equips != null)
            {
                foreach(Image img in _Equips)
                {
                    img.sprite = spr;
                }
            }
        });
    }

    private static string GetStatNames(UserEquip userEquip)
	{
		var result = string.Empty;
		var stats = userEquip.Stats;
		// At most two stats are shown; zero stats give an empty string. Every line, the last
		// included, ends with a newline.
		var length = System.Math.Min(2, stats.Count);
		for (var i = 0; i < length; i++)
		{
			var stat = stats[i];
			result += FormatStat(stat.StatType, userEquip.Master.Type, stat.IsFixed) + "\n";
		}
		return result;
	}

	private static string FormatStat(StatType stat, EquipType equipType, bool isFix)
	{
		var result = GetStatName(stat, equipType);
        if (isFix)
        {
			// The localized text is used as a format string with the stat name as its argument, so
			// IsFixed picks the main or sub colouring.
			result = string.Format(Localize.Get( "ColorMainStatGacha"), result);
        }
        else
        {
			result = string.Format(Localize.Get("ColorSubStatGacha"), result);
        }
		return result;
	}

	private static string GetStatName(StatType stat, EquipType equipType)
	{
		// On a magic weapon, PhysicAtk is labelled with the MAtk key; every other stat uses its enum name
		// as the localization key.
		if (stat == StatType.PhysicAtk)
		{
			if (equipType == EquipType.MWeapon)
			{
				return Localize.Get("MAtk");
			}
			return Localize.Get("PAtk");
		}
		return Localize.Get(stat.ToString());
	}

	private static string GetStatValues(UserEquip userEquip)
	{
		var result = string.Empty;
		var stats = userEquip.Stats;
		var length = System.Math.Min(2, stats.Count);
		for (var i = 0; i < length; i++)
		{
			var stat = stats[i];
			// Unit stats show the raw integer. Others get "%" plus the localized Increase word;
			// for example, ValueInt 12 becomes "12%" followed by that word.
			if (EquipService.ValueTypeOf(stat.StatType) == StatValueType.Unit)
			{
				result += FormatStatValue(stat.ValueInt, stat.IsFixed) + "\n";
			}
			else
			{
				result += FormatStatValue(stat.ValueInt + "%" + Localize.Get("Increase"), stat.IsFixed) + "\n";
			}
		}
		return result;
	}

	/// <summary>
	/// Takes object so both the raw int and the built percentage string can be formatted the same
	/// way.
	/// </summary>
	private static string FormatStatValue(object value, bool isMainStat)
	{
		string result;
		if (isMainStat)
		{
			result = string.Format(Localize.Get("ColorMainStatGacha"), value);
		}
		else
		{
			result = string.Format(Localize.Get("ColorSubStatGacha"), value);
		}
		return result;
	}

	public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        SetActive(gameObject, arg1);

        if (arg1)
        {
            // With no equip, the object is still activated but nothing is filled in or played.
            if (GachaNewEquipAnim.Equip == null)
            {
                return;
            }

            if(_AnimatorGachaNewEquipHelper != null)
            {
                SetInfoUserEquip(GachaNewEquipAnim.Equip);
                AudioManager.Instance.PlaySoundEffectByKey("gacha_normalcharacter_se");
                _AnimatorGachaNewEquipHelper.Play(TriggerName.SHOW);
                // The handler is replaced rather than added on each show, so repeated showings do
                // not stack callbacks; the rarity state name is the enum's ToString.
                _AnimatorGachaNewEquipHelper.OnCustomEvent1 = delegate(float value)
                {
                    _AnimatorRarity.Play(GachaNewEquipAnim.Equip.Master.Rarity.ToString());
                    _AnimatorNewEquip.Play("SHOW");
                };
            }

        }
        else
        {
            AudioManager.Instance.StopSoundEffectByKey("gacha_normalcharacter_se");
            _AnimatorGachaNewEquipHelper.Play(TriggerName.IDLE);
            _AnimatorRarity.Play("IDLE");
            _AnimatorNewEquip.Play("IDLE");
        }
    }
}
