/*
 * Scroll-list row for one helper leader in the summon friend list. The scroll callbacks create the
 * view model and push a LeaderHelperData into it. The base class's bindings then send Leader, Type
 * and Selected changes to the overrides here, which fill in the avatar, texts and badges. While
 * the leader cannot support yet, a one-second Rx timer refreshes the countdown until support
 * opens, the row hides or the row is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
public class SummonFriendView : SummonFriendViewBase, IScrollItemView
{
    private IItemDelegate _delegate;

    public Image Avatar;
    public TMPro.TextMeshProUGUI LevelTxt;
    public Text NameTxt;
    public Text LeaderNameTxt;

    public Text TimeTxt;
    public GameObject Selected;
    public GameObject Enabled;
    public GameObject Helper;
    public GameObject Recommend;
    public GameObject Friend;

    public ButtonSound ButtonClick;

    protected IDisposable _disposable;

    #region IScrollItemView

    public virtual IItemDelegate Delegate
    {
        get
        {
            return _delegate;
        }
        set
        {
            _delegate = value;
        }
    }

    public virtual void CreateGameObjectDone(IItemDelegate itemDelegate = null)
    {
        this.CreateViewModel<SummonFriendViewModel>(itemDelegate);
    }

    public virtual void SetActiveGameObjectDone(bool isActive, IItemDelegate itemDelegate = null)
    {
        this.CheckSetActiveGameObjectDone(isActive, itemDelegate, SummonFriend);
    }

    public virtual void ScrollCellIndex(int idx)
    {

    }

    /// <summary>
    /// The row is filled only once a view model exists. Leader and Selected are copied from the
    /// data just attached, so a reused row takes the new entry's values.
    /// </summary>
    public virtual void ScrollCellContent(object data)
    {
        if (SummonFriend != null)
        {
            var viewModelData = (LeaderHelperData)data;
            this.AddDataToViewModel(viewModelData);
            SummonFriend.Leader = SummonFriend.Data.LeaderHelper;
            SummonFriend.Selected = SummonFriend.Data.Selected;
        }
    }
    public virtual void ScrollCellReturn()
    {

    }

    #endregion
    #region Changed

    public override void TypeChanged(SummonFriendType arg1)
    {
        base.TypeChanged(arg1);
        // One badge is shown for each of the three known types; any other type hides all three.
        Utilities.SetActive(Helper.gameObject, arg1 == SummonFriendType.TheTenLeader);
        Utilities.SetActive(Recommend.gameObject, arg1 == SummonFriendType.Recommend);
        Utilities.SetActive(Friend.gameObject, arg1 == SummonFriendType.Friend);
    }

    /// <summary>
    /// A null leader leaves the previous contents on screen.
    /// </summary>
    public override void LeaderChanged(LeaderHelper arg1)
    {
        if (arg1 == null)
            return;

        var heroIconId = arg1.HeroIconId;
        AssetLoaderManager.Instance.LoadSprite(heroIconId, sprite =>
        {
            if (sprite != null && Avatar != null)
            {
                Avatar.sprite = sprite;
            }
        }, false);

        LevelTxt.text = "Lv." + arg1.HeroLevel;
        NameTxt.text = arg1.UserName;
        LeaderNameTxt.text = arg1.HeroName;


        // Setting Type here drives TypeChanged. The old countdown is disposed before
        // CheckCanSupport may start a new one for this leader.
        SummonFriend.Type = arg1.SummonFriendType;
        RemoveCooldown();
        CheckCanSupport(arg1);
    }

    private void CheckCanSupport(LeaderHelper arg1)
    {
        var canSupport = arg1.CanSupport();
        if (canSupport)
        {
            TimeTxt.enabled = false;
            Utilities.SetActive(Enabled.gameObject, false);
            RemoveCooldown();
        }
        else
        {
            Utilities.SetActive(Enabled.gameObject, true);
            TimeTxt.enabled = true;
            TimeTxt.text = arg1.TimeRemaining();
            // Only one timer runs at a time. Each tick re-checks the same leader, and once it can
            // support, the timer is disposed.
            if (_disposable == null)
            {
                _disposable = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    CheckCanSupport(arg1);
                });
            }
        }
    }

    public override void SelectedChanged(bool arg1)
    {
        base.SelectedChanged(arg1);
        Utilities.SetActive(Selected.gameObject, arg1);
    }

    #endregion
    public override void Bind()
    {
        base.Bind();
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        // A hidden row drops its selection and stops its countdown.
        if (!arg1)
        {
            SummonFriend.Selected = false;
            RemoveCooldown();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        RemoveCooldown();
    }

    public void RemoveCooldown()
    {
        if (_disposable != null)
        {
            _disposable.Dispose();
            _disposable = null;
        }
    }
}
