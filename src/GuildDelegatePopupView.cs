/*
 * Fills the delegate popup after it is shown. Each member returned by the guild service's delegate
 * query becomes a row marked as a delegate view. The rows go to the looping scroll list one frame
 * later, and an empty result shows a message. List entries are built from their view models and
 * destroyed when removed.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;

public class GuildDelegatePopupView : GuildDelegatePopupViewBase
{
    //Add UI references here

    //UI Reference (do not delete this comment)
    public LoopVerticalScrollRect ListDelegate;

    public override ViewBase ListMemberCreateView(ViewModel viewModel)
    {
        return InstantiateView(viewModel);
    }

    public override void ListMemberRemoved(ViewBase view)
    {
        Destroy(view.gameObject);
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Runs after the base AfterShow, so the list is rebuilt on every show once the base has
        // done its own handling.
        LoadListDelegate();
    }

    void LoadListDelegate()
    {
        var listData = new List<GuildMemberRowData>();

        foreach (var member in Service<GuildService>.Instance.GetListDelegateOn())
        {
            var rowData = new GuildMemberRowData
            {
                GuildMember = member,
                MemberViewType = MemberViewType.Delegate,
            };

            listData.Add(rowData);
        }

        // Only SetList waits one frame; the empty check below runs at once, so the no-delegate
        // message is raised before the list is filled.
        this.DelayOneFrame(() =>
        {
            ListDelegate.SetList(listData);
        });

        if (listData.Count == 0)
        {
            // With zero delegates the list is still set, to an empty list, and this message is
            // shown as well.
            Service<GuildService>.Instance.ShowMessage(Localize.Get("NO_DELEGATE_MEMBER"));
        }
    }
}
