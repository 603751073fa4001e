using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;

/// <summary>
/// The row needs no added UI references beyond the generated base.
/// </summary>
public class GuildMemberRowView : GuildMemberRowViewBase
{
    //Add UI references here

    //UI Reference (do not delete this comment)
}
