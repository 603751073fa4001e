/*
 * Shows one new equipment item in a closable screen. The close command publishes a
 * CloseScreenCommand for this view model's type. On show with an equip set, it writes the name and
 * the first two stats, loads the icon into every image in _Equips, plays a sound and starts SHOW
 * through the animator helper. The helper's first custom event plays the rarity and new-equip
 * animations. On hide, the sound stops and all three animators go back to IDLE.
 */
using UnityEngine;
using System;
using TMPro;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine.UI;

public class ShowNewEquipAnimView : ShowNewEquipAnimViewBase
{
    public List<Image> _Equips;

    public TextMeshProUGUI _TxtName;
    public TextMeshProUGUI _TxtInfoValue;
    public TextMeshProUGUI _TxtInfoName;
    public Animator _AnimatorRarity;
    public Animator _AnimatorNewEquip;

    public AnimatorHelper _AnimatorGachaNewEquipHelper;

    public override void CloseShowNewEquipExecuted(CloseShowNewEquipCommand command)
    {
        // Closing is requested through the kernel's event bus by content type rather than by
        // deactivating this object.
        uFrameKernel.Instance.Publish(new CloseScreenCommand() { ContentType = typeof(ShowNewEquipAnimViewModel) });
    }

    private void SetInfoUserEquip(UserEquip equip)
    {
        Utilities.SetText(_TxtName, equip.Master.Name);
        Utilities.SetText(_TxtInfoName, GetStatNames(equip));
        Utilities.SetText(_TxtInfoValue, GetStatValues(equip));

        // The icon loads asynchronously and goes to every image in the list.
        AssetLoaderManager.Instance.LoadSprite(equip.Master.IconId, spr =>
        {
            if (_Equips != null)
            {
                foreach (Image img in _Equips)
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
        // At most two stats are shown, and each line ends with a newline; no stats give an empty
        // string.
        var length = Math.Min(2, stats.Count);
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
            // The localized text is a format string filled with the stat name, so fixed stats get
            // the main colouring and others the sub colouring.
            result = string.Format(Localize.Get("ColorMainStatGacha"), result);
        }
        else
        {
            result = string.Format(Localize.Get("ColorSubStatGacha"), result);
        }
        return result;
    }

    /// <summary>
    /// PhysicAtk on a magic weapon shows as MAtk; other stats use their enum name as the localization key.
    /// </summary>
    private static string GetStatName(StatType stat, EquipType equipType)
    {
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
        var length = Math.Min(2, stats.Count);
        for (var i = 0; i < length; i++)
        {
            var stat = stats[i];
            // Unit stats show the integer alone. Others show, for example, "8%" plus the localized
            // Increase word for ValueInt 8.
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
    /// Takes object so the raw int and the built percentage string share one formatter.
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
            if (ShowNewEquipAnim.Equip == null)
            {
                return;
            }

            // Info, sound and animation all depend on the helper being assigned.
            if (_AnimatorGachaNewEquipHelper != null)
            {
                SetInfoUserEquip(ShowNewEquipAnim.Equip);
                AudioManager.Instance.PlaySoundEffectByKey("gacha_normalcharacter_se");
                _AnimatorGachaNewEquipHelper.Play(TriggerName.SHOW);
                // Assigned rather than added, so a second showing replaces the first handler; the
                // rarity state name is the enum's ToString.
                _AnimatorGachaNewEquipHelper.OnCustomEvent1 = delegate (float value)
                {
                    _AnimatorRarity.Play(ShowNewEquipAnim.Equip.Master.Rarity.ToString());
                    _AnimatorNewEquip.Play("SHOW");
                };
            }

        }
        else
        {
            // The stop call uses the same key as the show path.
            AudioManager.Instance.StopSoundEffectByKey("gacha_normalcharacter_se");
            _AnimatorGachaNewEquipHelper.Play(TriggerName.IDLE);
            _AnimatorRarity.Play("IDLE");
            _AnimatorNewEquip.Play("IDLE");
        }
    }
}
