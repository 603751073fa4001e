/*
 * Shows one player's slot in a multiplayer room, where each view-model property change updates one
 * widget: the avatar, the name, the host and owner badges, the ready label, the kick button, and
 * the full or empty slot panels. Hero entries come from a collection binding, which instantiates a
 * hero icon prefab for each hero view model and destroys it on removal. GotKick sends a kick
 * request for this slot's player while a waiting popup is shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMultiDetailView : PlayerMultiDetailViewBase
{
    public Image Avatar;
    public Text PlayerName;
    public Image Host;
    public Image Owner;
    public Text Ready;
    public GameObject Kick;
    public GameObject FullSlot;
    public GameObject EmptySlot;
    public GameObject ReadyObject;

    public GameObject PlayerMultiHeroIcon;

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
    }

    public override void AvatarChanged(long arg1)
    {
        base.AvatarChanged(arg1);
        // The sprite arrives through a callback, so Avatar keeps its previous sprite until the
        // load for this id completes.
        AssetLoaderManager.Instance.LoadSprite(arg1, (sprite) =>
        {
            Avatar.sprite = sprite;
        }, false);
    }

    public override void PlayerNameChanged(string arg1)
    {
        base.PlayerNameChanged(arg1);
        PlayerName.text = arg1;
    }

    public override void IsHostChanged(bool arg1)
    {
        base.IsHostChanged(arg1);
        // A host gets its badge made visible through a nonzero alpha and has the ready indicator
        // hidden; a non-host gets the reverse, with the badge alpha set to zero.
        if (arg1)
        {
            ReadyObject.SetActive(false);
            Host.color = new Color(Host.color.r, Host.color.g, Host.color.b, 255);
        }
        else
        {
            ReadyObject.SetActive(true);
            Host.color = new Color(Host.color.r, Host.color.g, Host.color.b, 0);
        }
    }

    public override void IsOwnerChanged(bool arg1)
    {
        base.IsOwnerChanged(arg1);
        if (arg1)
        {
            Owner.color = new Color(Owner.color.r, Owner.color.g, Owner.color.b, 255);
        }
        else
        {
            Owner.color = new Color(Owner.color.r, Owner.color.g, Owner.color.b, 0);
        }
    }

    public override void IsEmptyChanged(bool arg1)
    {
        base.IsEmptyChanged(arg1);
        FullSlot.SetActive(!arg1);
        EmptySlot.SetActive(arg1);
    }

    public override void EnableKickChanged(bool arg1)
    {
        base.EnableKickChanged(arg1);
        Kick.SetActive(arg1);
    }

    public override uFrame.MVVM.Views.ViewBase HeroesCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        // Called for each hero view model added to the collection; the icon prefab becomes that
        // entry's view.
        return InstantiateView(PlayerMultiHeroIcon, viewModel);
    }

    public override void HeroesAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.HeroesAdded(view);
    }

    public override void HeroesRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.HeroesRemoved(view);
        // Destroys the icon object created by HeroesCreateView once its hero leaves the
        // collection.
        Destroy(view.gameObject);
    }

    public void GotKick()
    {
        this.Publish(new OpenWaitingPopupCommand());
        // The room id and target user id come from this slot's view model. Both callbacks close
        // the waiting popup opened above, so it does not stay up after the reply, and the failure
        // path logs the translated error code.
        Service<LobbyService>.Instance.KickPlayer(PlayerMultiDetail.RoomId, PlayerMultiDetail.PlayerMulti.Player.Value.UserId, o =>
        {
            this.Publish(new CloseWaitingPopupCommand());
            Debug.Log("Kick ok");

        }, e =>
        {
            this.Publish(new CloseWaitingPopupCommand());
            Debug.Log("Kick fail" + Service<BattleRealtimeCodeTranslator>.Instance.Translate(e));
        });
    }

    public override void IsReadyChanged(bool arg1)
    {
        base.IsReadyChanged(arg1);
        if (arg1)
        {
            Ready.color = Color.green;
            Ready.text = Localize.Get("Ready");
        }
        else
        {
            Ready.color = Color.red;
            Ready.text = Localize.Get("NotReady");

        }
    }
}
