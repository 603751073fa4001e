/*
 * Lets the player confirm which hero, or which skin in skin mode, to claim from a mail selection
 * ticket. The selection state (mail id, skin-or-hero mode, the chosen MainHero, the hero box and
 * the completion callback) is read from static members of HeroChooseTicketList. MainHeroChanged
 * enables the confirm button only while a hero is selected. ConfirmChooseHero sends a
 * ClaimMailSelectTicketRequest, and on success runs the completion callback, opens the reward
 * screen and closes the list screen. AfterShow loads the hero list in the current mode and opens a
 * waiting popup.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.MVVM.Services;

public class HeroChooseTicketView : HeroChooseTicketViewBase
{
    public AnimButton ConfirmButton;
    static System.Action<StatusCode> cun;
    public HeroChooseTicketView()
    {
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void IsShowArrowSkinChanged(bool arg1)
    {
    }

    public override void MainHeroChanged(HeroAnimationViewModel arg1)
    {
        base.MainHeroChanged(arg1);

        // A null view model leaves the button and the info panel as they were.
        if (arg1 == null) return;

        if (arg1.Hero == null) ConfirmButton.Interactable = false;
        else ConfirmButton.Interactable = true;

        // The main info panel is hidden in skin mode and shown in hero mode.
        goMainInfo.SetActive(!HeroChooseTicketList.isAvatar);
    }

    public void ConfirmChooseHero()
    {
        var request = new ClaimMailSelectTicketRequest();
        request.UserMailId = HeroChooseTicketList.userMailId;

        // In skin mode the request carries the hero's current skin id; in hero mode it carries the
        // hero's master id.
        if (HeroChooseTicketList.isAvatar)
        {
            request.IdRequest = HeroChooseTicketList.MainHero.Hero.CurrentSkinId;
        }
        else
        {
            // In hero mode nothing is sent when CheckFullbox returns true; the skin path skips
            // this check.
            if (Service<HeroService>.Instance.CheckFullbox()) return;

            request.IdRequest = HeroChooseTicketList.MainHero.Hero.MasterId;
        }

        // On success the completion action runs first, then the reward screen opens, then this
        // list screen closes.
        request.Request<ClaimMailSelectTicketResponse>(response =>
        {
            if (HeroChooseTicketList.OnCompleteAction != null)
            {
                HeroChooseTicketList.OnCompleteAction();
            }

            uFrameKernel.Instance.Publish(new OpenScreenCommand()
            {
                ContentType = typeof(ShowNewHeroViewModel),
                OnCreatedViewModel = m =>
                {
                    var viewModel = m as ShowNewHeroViewModel;
                    if (viewModel != null)
                    {
                        // The reward screen shows the same MainHero hero that was sent in the
                        // request.
                        viewModel.UserHero = HeroChooseTicketList.MainHero.Hero;

                        if (HeroChooseTicketList.isAvatar)
                        {
                            viewModel.Title = Localize.Get("NewSkinReward");
                        }
                        else
                        {
                            viewModel.Title = Localize.Get("ShowNewHero");
                        }

                        if (HeroChooseTicketList.isAvatar)
                        {
                            // For a skin reward, the skin's name and description also fill the
                            // reward screen.
                            var newSkin = HeroChooseTicketList.MainHero.Hero.CurrentHeroSkin;
                            viewModel.NewSkinHero = newSkin.SkinName;
                            viewModel.NewSkinHeroName = newSkin.Description;
                        }
                    }
                },
                BeforeClose = m =>
                {
                }
            });

            uFrameKernel.Instance.Publish(new CloseScreenCommand()
            {
                ContentType = typeof(HeroChooseTicketListViewModel)
            }); ;
        }, e =>
        {
            // A failure is only logged, so the list stays open and the completion action does not
            // run.
            Debug.Log(e);
        });
    }

    public override void AfterShow()
    {
        UpdateUIAfterShow();

        if (HeroList.HeroBox != null)
        {
            // The mode is copied to the hero box before loading, so the list loads in that mode.
            HeroChooseTicketList.HeroBox.isAvatar = HeroChooseTicketList.isAvatar;
            HeroChooseTicketList.HeroBox.ExecuteOnLoadHeroFromList();

            uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        }
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void VisibleChanged(bool arg1)
    {
        HandleVisibleList(arg1);
    }
}
