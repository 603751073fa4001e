/*
 * Friend request popup. When it is shown, it fills in the leader's hero level, a localized line
 * with the user's level and name, the rarity stars and the hero icon from FriendRequest.Leader.
 */
using uFrame.MVVM.Views;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FriendRequestView : FriendRequestViewBase {
    public Image Avatar;
    public TMPro.TextMeshProUGUI Level;
    public Text TextInfo;
    public GameObject Rarity;

    /// <summary>
    /// Shows the first rarity.ToInt() children of Rarity and hides the rest. For example, a value
    /// of 3 with five children shows children 0 to 2.
    /// </summary>
    private void SetRarity(RarityType rarity)
    {
        for (int i = 0; i < Rarity.transform.childCount; i++)
        {
            GameObject obj = Rarity.transform.GetChild(i).gameObject;
            SetActive(obj.gameObject, i < rarity.ToInt());
        }
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        // Nothing updates on hide or when there is no leader, so the last shown values stay.
        if (!arg1){
            return;
        }

        if (FriendRequest.Leader == null){
            return;
        }

        Level.text = FriendRequest.Leader.HeroLevel.ToString();
        string str = string.Format(Localize.Get("FriendRequest_Right"), FriendRequest.Leader.UserLevel, FriendRequest.Leader.UserName);
        SetText(TextInfo, str);

        SetRarity(FriendRequest.Leader.HeroRarity);

        // The icon loads asynchronously; a null sprite keeps the previous avatar.
        AssetLoaderManager.Instance.LoadSprite(FriendRequest.Leader.HeroIconId, (sprite) => {
            if (sprite != null){
                Avatar.sprite = sprite;
            }
        }, false);
    }


    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model){
        base.InitializeViewModel(model);
    }
    public override void Bind(){
        base.Bind();
    }
}
