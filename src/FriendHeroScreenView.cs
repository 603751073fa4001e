using uFrame.Kernel;

/// <summary>
/// A friend's hero screen: on show the shared hero box is taken for this screen; after showing it
/// lists the friend's heroes that the opener put in its custom list, with a waiting popup over it
/// while it loads.
/// </summary>
public class FriendHeroScreenView : FriendHeroScreenViewBase
{
    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        if (arg1)
        {
            FriendHeroScreen.ExecuteOnInitBoxModel();
        }
    }

    public override void AfterShow()
    {
        base.AfterShow();
        if (FriendHeroScreen.HeroBox != null)
        {
            FriendHeroScreen.HeroBox.ExecuteOnLoadHeroFromList();

            uFrameKernel.Instance.Publish(new OpenWaitingPopupCommand());
        }
    }
}
