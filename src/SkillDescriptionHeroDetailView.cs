/*
 * Shows a skill description popup. When the bound Content changes, it writes the content text and,
 * if the view model has a title, the title text. ClosePopup publishes a close command keyed by
 * this view model's type.
 */
using System.Linq.Expressions;
using uFrame.MVVM.Views;
using uFrame.MVVM.Attributes;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SkillDescriptionHeroDetailView : SkillDescriptionHeroDetailViewBase
{
    public TextMeshProUGUI TxtTitle;
    public Text TxtContent;

    public override void ContentChanged(string arg1)
    {
        // An empty or null title leaves the previous title text in place rather than clearing it.
        if (!string.IsNullOrEmpty(SkillDescriptionHeroDetail.Title))
        {
            Utilities.SetText(TxtTitle, SkillDescriptionHeroDetail.Title, "{0}");
        }
        Utilities.SetText(TxtContent, arg1, "{0}");
    }
    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }
    
    public override void Bind()
    {
        base.Bind();
       
    }
       
    public void ClosePopup()
    {
        // The popup to close is identified by view model type, not by this instance.
        uFrameKernel.Instance.Publish(new ClosePopupCommand { ContentType = typeof(SkillDescriptionHeroDetailViewModel) });
    }
}
