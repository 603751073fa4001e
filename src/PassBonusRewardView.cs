/*
 * Shows the pass bonus reward popup. Becoming visible records that the reward was shown today,
 * then picks the reward package for the user's received-reward count: a per-day override if one
 * matches, else the default. It also loads the character and background sprites. The package's
 * rewards are shown one at a time. ClickNext steps through them, gated by _canTap, which the
 * animator's custom event turns back on, and closes the popup after the last reward. Hiding
 * unloads the three sprites loaded with references, and after closing the daily service checks for
 * a pending pass bonus purchase.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class PassBonusRewardView : PassBonusRewardViewBase
{
    public TextMeshProUGUI TmpTitle;
    public Image RewardIcon;
    public Image ImgLeftChar;
    public Image ImgRightChar;
    public Image ImgBackground;
    public TextMeshProUGUI TmpDescription;
    public Animator AnimGetPassBonus;
    public AnimatorHelper AnimatorHelper;
    /// <summary>
    /// Index into _rewardPackage.Rewards of the reward on screen; Reload resets it to 0 so the
    /// first reward plays the SHOW animation.
    /// </summary>
    private int _currentRewardIndex = 0;
    /// <summary>
    /// Received-reward count of the user pass bonus; used both to pick the day override and in the
    /// title and description text.
    /// </summary>
    private int _day;

    private MasterRewardPackage _rewardPackage;
    /// <summary>
    /// Each image slot keeps the sprite id it shows plus the reference handle from
    /// LoadSpriteWithReference; an id of 0 means nothing is loaded, which ClearImg and LoadImg rely
    /// on.
    /// </summary>
    private long _imgLeftCharId;
    private long _imgLeftCharRefId;
    private long _imgRightCharId;
    private long _imgRightCharRefId;
    private long _imgBackgroundId;
    private long _imgBackgroundRefId;
    /// <summary>
    /// False while a reward animation plays, so ClickNext ignores taps until the animator's custom
    /// event sets it back to true.
    /// </summary>
    private bool _canTap = false;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);

        // Showing reloads all content; hiding releases the sprites so they are not held while the
        // popup is closed.
        if (arg1)
        {
            // Set before Reload; UpdateRewardInfo sets it false again when an AnimatorHelper is
            // present, so taps stay enabled only when there is no animation to wait for.
            _canTap = true;
            Reload();
        }
        else
        {
            // ClearImg resets each id to 0, so the next show makes LoadImg see a changed id and
            // load the sprite again even if it is the same one.
            ClearImg(ref _imgLeftCharId, _imgLeftCharRefId);
            ClearImg(ref _imgRightCharId, _imgRightCharRefId);
            ClearImg(ref _imgBackgroundId, _imgBackgroundRefId);
        }
    }

    public override void AfterClose()
    {
        base.AfterClose();
        Service<DailyService>.Instance.CheckPendingPassBonusBuy();
    }

    public void CloseThisView()
    {
        this.Publish(new ClosePopupCommand
        {
            ContentType = typeof(PassBonusRewardViewModel)
        });
    }

    private void Reload()
    {
        // Recorded before the data checks, so it is saved even when the retry popup is shown
        // instead.
        Service<PassBonusService>.Instance.SaveShowRewardToday();
        var userPassBonus = Service<PassBonusService>.Instance.GetOrCreateUserPassBonus();

        // No user pass bonus or master data means nothing to show; a retry popup replaces the content.
        if (userPassBonus == null || userPassBonus.Master == null)
        {
            this.Publish(new OpenRetryPopupCommand
            {
                Content = Localize.Get("ErrorHappend")
            });
            return;
        }

        if (userPassBonus != null)
        {
            MasterPassBonus masterPassBonus = userPassBonus.Master;
            _day = userPassBonus.ReceivedRewardCount;
            Utilities.SetText(TmpTitle, $"{_day}日目", "{0}");

            // An override entry whose Day equals _day replaces the default; e.g. with _day 7 and
            // an entry for Day 7, that entry's ItemId is used. If several entries share a day, the
            // first one wins.
            ItemByDay itemByDay =
                masterPassBonus.OverrideRewardList.FirstOrDefault((ItemByDay item) => item.Day == _day);

            long masterRewardPackage;
            if (itemByDay != null)
            {
                masterRewardPackage = itemByDay.ItemId;
            }

            else
            {
                masterRewardPackage = masterPassBonus.DefaultRewardId;
            }

            _rewardPackage = Service<RewardService>.Instance.GetMasterRewardPackageById(masterRewardPackage);
            _currentRewardIndex = 0;
            UpdateRewardInfo();
            // Both characters are resized to their sprite's native size; the background keeps the
            // size set in its layout.
            LoadImg(ImgLeftChar, masterPassBonus.RewardCharacterLeft, ref _imgLeftCharId, ref _imgLeftCharRefId, true);
            LoadImg(ImgRightChar, masterPassBonus.RewardCharacterRight, ref _imgRightCharId, ref _imgRightCharRefId,
                true);
            LoadImg(ImgBackground, masterPassBonus.RewardBackground, ref _imgBackgroundId, ref _imgBackgroundRefId);
        }
    }

    /// <summary>
    /// Unloads only when a sprite is recorded, then zeroes the id so a second call does nothing;
    /// refId is left unchanged.
    /// </summary>
    private void ClearImg(ref long id, long refId)
    {
        if (id != 0)
        {
            AssetManager.Instance.UnloadSprite(id, refId);
            id = 0;
        }
    }

    private void LoadImg(Image img, long id, ref long lastId, ref long lastRefId, bool isNativeSize = false)
    {
        if (img == null)
        {
            return;
        }


        // Loads only when the requested id differs from the one shown, so a Reload with unchanged
        // master data keeps the current sprites.
        if (lastId != id)
        {
            ClearImg(ref lastId, lastRefId);
            lastId = id;
            // Hidden while the new sprite loads, so the old sprite does not show in the meantime.
            img.color = Color.clear;
            lastRefId = AssetManager.Instance.LoadSpriteWithReference(lastId, (Sprite spr) =>
            {
                // The callback may run after the Image is destroyed; Unity's overloaded null check
                // then returns early.
                if (img == null)
                {
                    return;
                }

                if (spr != null)
                {
                    SetImage(img, spr);
                    if (isNativeSize) img.SetNativeSize();
                    img.color = Color.white;
                }
                else
                {
                    img.color = Color.clear;
                }
            });
        }
    }

    /// <summary>
    /// Shows the reward at _currentRewardIndex: the icon loads asynchronously and is hidden when no
    /// sprite comes back, and the description fills the localized template with _day and the
    /// formatted reward. With no package or reward list, a generic message is shown instead.
    /// </summary>
    private void UpdateRewardInfo()
    {
        if (_rewardPackage != null && _rewardPackage.Rewards != null)
        {
            // The index is not bounds-checked here, so Rewards must hold at least one entry;
            // ClickNext only advances while the index is below Count - 1.
            MasterReward masterReward = _rewardPackage.Rewards[_currentRewardIndex];
            long rewardIconId = MailService.GetRewardIconId(masterReward);
            AssetManager.Instance.LoadSprite(rewardIconId, delegate(Sprite sprite)
            {
                RewardIcon.enabled = sprite != null;

                if (sprite != null)
                {
                    RewardIcon.sprite = sprite;
                }
            });
            string itemInfo = PassBonusService.FormatReward(masterReward) + "\n受け取りました。";
            TmpDescription.text = string.Format(Localize.Get("PASS_BONUS_REWARD_DESCRIPTION"), _day, itemInfo);

            if (this.AnimatorHelper != null)
            {
                // Replaced on every call, so only the current animation's event unlocks taps.
                this.AnimatorHelper.OnCustomEvent1 = (float val) =>
                {
                    _canTap = true;
                };
                _canTap = false;
                // The first reward plays SHOW, and each later one plays NEXT.
                if (_currentRewardIndex == 0)
                {
                    this.AnimatorHelper.Play("SHOW");
                }
                else
                {
                    this.AnimatorHelper.Play("NEXT");
                }
            }
        }
        else
        {
            Utilities.SetText(TmpDescription, $"報酬を獲得しました！\n妖怪ポストを確認してください。", "{0}");
        }
    }

    public void ClickNext()
    {
        // Another reward remains only while the index is below Count - 1; the last tap, or having
        // no package or reward list, closes the popup. A tap during an animation is ignored rather than closing.
        if (_rewardPackage != null && _rewardPackage.Rewards != null &&
            _currentRewardIndex < _rewardPackage.Rewards.Count - 1)
        {
            if (!_canTap)
                return;
            _currentRewardIndex++;
            UpdateRewardInfo();
        }
        else
        {
            CloseThisView();
        }
    }
}
