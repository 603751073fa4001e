using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the battle's floating numbers and words over the heroes: damage as sprite text from the
/// damage popup pool, and the words (crit, lethal, block, counter, double attack) as text popups
/// from the text popup pool. Popups shown on one hero during one skill stack upward, one rise
/// apart, until ResetPositionToShowDamage starts the next skill's stacks from the hero again.
/// Each popup goes back to its pool once it has faded.
/// </summary>
public class DamagePopupSingleton : Singleton<DamagePopupSingleton>
{
    private readonly Dictionary<HeroBattleViewModel, int> _popupsShownOnHero = new Dictionary<HeroBattleViewModel, int>();

    /// <summary>
    /// Called when a battle fills the pools: no stacks are kept from an earlier battle.
    /// </summary>
    public void Init()
    {
        ResetPositionToShowDamage();
    }

    public void ResetPositionToShowDamage()
    {
        _popupsShownOnHero.Clear();
    }

    /// <summary>
    /// A miss shows "miss"; otherwise the damage, with the word of a crit, lethal or block above it.
    /// </summary>
    public void ShowDamage(HeroBattleViewModel hero, int value, bool isCrit, bool isLethal, bool isBlock, bool isMiss, bool ignoreDef)
    {
        if (hero == null)
        {
            return;
        }
        if (isMiss)
        {
            ShowSpriteText(hero, "miss", GetColor(TextPopupType.OtherText));
            return;
        }
        ShowSpriteText(hero, value.ToString(), GetColor(TextPopupType.Damage));
        if (isLethal)
        {
            ShowText(hero, Localize.Get(GameDefine.Hero_Lethal_Attack), GetColor(TextPopupType.Damage));
        }
        else if (isCrit)
        {
            ShowText(hero, Localize.Get(GameDefine.Hero_Critical), GetColor(TextPopupType.Damage));
        }
        if (isBlock)
        {
            ShowText(hero, Localize.Get(GameDefine.Hero_Block), GetColor(TextPopupType.OtherText));
        }
    }

    public void ShowAttackCounter(HeroBattleViewModel hero)
    {
        ShowText(hero, Localize.Get(GameDefine.Hero_Counter_Attack), GetColor(TextPopupType.AttackCounter));
    }

    public void ShowDoubleAttack(HeroBattleViewModel hero)
    {
        ShowText(hero, Localize.Get(GameDefine.Hero_Speed_Attack), GetColor(TextPopupType.AttackDouble));
    }

    private void ShowSpriteText(HeroBattleViewModel hero, string text, Color color)
    {
        GameObject popup = Singleton<ObjectPoolManager>.Instance.GetObjectInPool(ObjectPoolType.TypeDamagePopup);
        if (popup == null)
        {
            return;
        }
        SpriteText spriteText = popup.GetComponent<SpriteText>();
        spriteText.SetData(text, NextPosition(hero, spriteText.MoveUpDistance), color, delegate
        {
            Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(popup, ObjectPoolType.TypeDamagePopup);
        });
    }

    private void ShowText(HeroBattleViewModel hero, string text, Color color)
    {
        if (hero == null)
        {
            return;
        }
        GameObject popup = Singleton<ObjectPoolManager>.Instance.GetObjectInPool(ObjectPoolType.TypeTextPopup);
        if (popup == null)
        {
            return;
        }
        TextPopup textPopup = popup.GetComponent<TextPopup>();
        textPopup.SetData(text, NextPosition(hero, textPopup.MoveUpDistance), color, delegate
        {
            Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(popup, ObjectPoolType.TypeTextPopup);
        });
    }

    /// <summary>
    /// The hero's position, raised by one rise for each popup already shown on it in this skill.
    /// </summary>
    private Vector3 NextPosition(HeroBattleViewModel hero, float rise)
    {
        int shown;
        _popupsShownOnHero.TryGetValue(hero, out shown);
        _popupsShownOnHero[hero] = shown + 1;
        Vector3 position = hero.PositionView;
        return new Vector3(position.x, position.y + shown * rise, position.z);
    }

    /// <summary>
    /// The colours of DamagePopupManager: damage red, counter and double attack their own greens,
    /// the rest green.
    /// </summary>
    private static Color GetColor(TextPopupType type)
    {
        switch (type)
        {
            case TextPopupType.Damage:
                return new Color(1f, 0, 0, 1f);
            case TextPopupType.AttackCounter:
                return new Color(0, 1f, 0.2f, 1f);
            case TextPopupType.AttackDouble:
                return new Color(0.2f, 1f, 0.2f, 1f);
            default:
                return new Color(0, 1f, 0, 1f);
        }
    }
}
