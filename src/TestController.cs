/*
 * Fills a test list view model with four generated items, one per frame, by running a coroutine
 * through UniRx. The DoTest1 and DoTest2 overrides only call their base versions.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using System.Linq;

public class TestController : TestControllerBase
{

	public override void LoadTest(TestViewModel viewModel)
	{
		base.LoadTest(viewModel);
        // Wraps the coroutine in an observable and subscribes with empty handlers, purely so that
        // it starts running.
        Observable.FromCoroutine(() => LoadComponents(viewModel)).Subscribe(i => { }, () => { });
    }

    IEnumerator LoadComponents(TestViewModel viewModel)
    {
        // Empties the list before the first frame wait, so a repeated load starts from nothing.
        Utilities.ClearListViewModel(viewModel.All);
        yield return new WaitForEndOfFrame();
        // Adds each item before naming it, so each new entry appears blank for one frame; for
        // example, at i = 2 it becomes "Name 2" and "Description 2" after the wait.
        for (int i = 0; i < 4; i++)
        {
            TestItemViewModel model = CreateViewModel<TestItemViewModel>();
            viewModel.All.Add(model);
            yield return new WaitForEndOfFrame();

            model.Name = "Name " + i;
            model.Description = "Description " + i;
        }
    }

	public override void DoTest1(TestViewModel viewModel)
	{
		base.DoTest1(viewModel);
	}

	public override void DoTest2(TestViewModel viewModel)
	{
		base.DoTest2(viewModel);
	}
}
