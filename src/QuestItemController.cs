using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

/// <summary>
/// Controller for the QuestItem view model; setup is left to the base class.
/// </summary>
public class QuestItemController : QuestItemControllerBase
{

	public override void InitializeQuestItem(QuestItemViewModel viewModel)
	{
		base.InitializeQuestItem(viewModel);
	}
}
