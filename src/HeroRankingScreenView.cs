/*
 * Runs the hero ranking screen, which shows either the arena ranking or the raid ranking. After
 * the screen is shown, it issues the load command for the mode the view model selects. The load
 * handlers then set the switch button label, the background, the header title and the title
 * object. Added entry views go into scene slots in the order they arrive. The loaded background is
 * tracked so it can be released when it is replaced or when the screen closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using TMPro;

public class HeroRankingScreenView : HeroRankingScreenViewBase
{
    public Image Background;
    public List<HeroAnimSlot> HeroAnimSlots;
    public List<GameObject> HeroIconSlots;
    public TextMeshProUGUI SwitchButtonText;
    public GameObject ArenaTitle;
    public GameObject RaidTitle;

    /// <summary>
    /// Index of the next free slot. Each added view takes the next slot, and the counters are never
    /// reset here, so the added views must not outnumber the slots in the list.
    /// </summary>
    private int _heroAnimSlot;
    private int _heroIconSlot;
    /// <summary>
    /// Asset id and reference id of the background currently shown. An id of 0 means no background
    /// is held.
    /// </summary>
    private long _lastBackgroundId;
    private long _lastBackgroundRefId;

    public override void AfterClose()
    {
        base.AfterClose();
        UnloadLastBackground();
    }

    public override void HeroAnimsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.HeroAnimsAdded(view);

        view.transform.SetParent(HeroAnimSlots[_heroAnimSlot].transform);
        view.transform.localPosition = Vector3.zero;
        view.transform.localScale = Vector3.one;

        HeroRankingAnimView viewBase = (HeroRankingAnimView)view;
        // Gives the entry its slot so it can write its rank and name text there.
        viewBase.SetHeroAnimSlot(HeroAnimSlots[_heroAnimSlot]);
        _heroAnimSlot++;
    }

    public override void HeroIconsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.HeroIconsAdded(view);

        view.transform.SetParent(HeroIconSlots[_heroIconSlot].transform);
        view.transform.localPosition = Vector3.zero;
        view.transform.localScale = Vector3.one;
        _heroIconSlot++;
    }

    public override void AfterShow()
    {
        base.AfterShow();

        if (HeroRankingScreen.IsArenaRanking)
        {
            ExecuteLoadArena();
        }
        else
        {
            ExecuteLoadRaid();
        }
    }

    public override void LoadArenaExecuted(LoadArenaCommand command)
    {
        base.LoadArenaExecuted(command);

        SwitchButtonText.text = Localize.Get("SHOW_HERO_RANKING_RAID");
        LoadBackground("ArenaHeroRanking");

        ChangeTitle(Localize.Get("HERO_RANKING_ARENA_TITLE"));
        ArenaTitle.SetActive(true);
        RaidTitle.SetActive(false);
    }

    public override void LoadRaidExecuted(LoadRaidCommand command)
    {
        base.LoadRaidExecuted(command);

        SwitchButtonText.text = Localize.Get("SHOW_HERO_RANKING_ARENA");
        LoadBackground("RaidHeroRanking");

        ChangeTitle(Localize.Get("HERO_RANKING_RAID_TITLE"));
        ArenaTitle.SetActive(false);
        RaidTitle.SetActive(true);
    }

    private void LoadBackground(string key)
    {
        long backgroundId = Service<MasterSettingService>.Instance.SettingScreen.GetBackground(key);
        // Skips loading when no background is configured (id 0) or when the same background is
        // already shown.
        if (backgroundId != 0 && backgroundId != _lastBackgroundId)
        {
            // The flag stays set until the callback runs, whether or not a sprite arrives.
            HeroRankingScreen.IsLoadingBackground = true;

            AssetManager.Instance.LoadSpriteWithReference(backgroundId, delegate (long referenceId, Sprite sprite)
            {
                if (sprite != null)
                {
                    Background.sprite = sprite;
                    // The old background is released before the fields are overwritten, because
                    // unloading uses the stored ids. For example, with id 10 and reference 5 held
                    // and id 12 loaded, sprite 10 with reference 5 is unloaded, then 12 is
                    // recorded.
                    UnloadLastBackground();
                    _lastBackgroundId = backgroundId;
                    _lastBackgroundRefId = referenceId;
                }
                HeroRankingScreen.IsLoadingBackground = false;
            });
        }
    }

    private void UnloadLastBackground()
    {
        if (_lastBackgroundId > 0)
        {
            AssetManager.Instance.UnloadSprite(_lastBackgroundId, _lastBackgroundRefId);
            // Clearing the id makes repeat calls do nothing. The reference id is left unchanged.
            _lastBackgroundId = 0;
        }
    }

    private void ChangeTitle(string title)
    {
        uFrame.Kernel.uFrameKernel.Instance.Publish(new ChangeHeaderTitleCommand() { Title = title });
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // When the screen is hidden, each entry's hero animation is unloaded.
        if (!arg1)
        {
            if (HeroRankingScreen != null)
            {
                foreach (HeroRankingAnimViewModel itemViewModel in HeroRankingScreen.HeroAnims)
                {
                    if (itemViewModel != null && itemViewModel.HeroAnim != null)
                    {
                        itemViewModel.HeroAnim.ExecuteOnUnloadAnimation();
                    }
                }
            }
        }
    }
} 
