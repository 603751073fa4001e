/*
 * Holds a collection of test item view models and three argument-free commands. Bind creates the
 * three signals and the collection, so before it runs each Execute method throws on its null
 * signal. Each Execute method sends an empty command through its signal. FillCommands and
 * FillProperties list those members for the base ViewModel.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using UnityEngine;
using System.Collections.Generic;
[uFrame.Attributes.uFrameIgnoreOption(true)]
public class TestViewModelBase : ViewModel
{
	private ModelCollection<TestItemViewModel> _All;
	private Signal<DoTest2Command> _DoTest2;
	private Signal<DoTest1Command> _DoTest1;
	private Signal<LoadTestCommand> _LoadTest;
	
    public virtual ModelCollection<TestItemViewModel> All
	{
		get
		{
			return _All;
		}
		set
		{
			_All = value;
		}
	}
	
    public virtual Signal<DoTest2Command> DoTest2
	{
		get
		{
			return _DoTest2;
		}
		set
		{
			_DoTest2 = value;
		}
	}
	
    public virtual Signal<DoTest1Command> DoTest1
	{
		get
		{
			return _DoTest1;
		}
		set
		{
			_DoTest1 = value;
		}
	}
	
    public virtual Signal<LoadTestCommand> LoadTest
	{
		get
		{
			return _LoadTest;
		}
		set
		{
			_LoadTest = value;
		}
	}
	
	public TestViewModelBase(string id) 
	:
		base(id)
    {
    }

    /// <summary>
    /// Signals are assigned through their virtual setters and the collection straight to its field;
    /// no member created here depends on another, so the order is free.
    /// </summary>
    public override void Bind()
    {
        base.Bind();
		DoTest2 = new Signal<DoTest2Command>(this);
		DoTest1 = new Signal<DoTest1Command>(this);
		LoadTest = new Signal<LoadTestCommand>(this);
		_All = new ModelCollection<TestItemViewModel>(this, "All");
    }

    public virtual void ExecuteDoTest2()
    {
		DoTest2.OnNext(new DoTest2Command() 
		{
		});
    }

    public virtual void ExecuteDoTest1()
    {
		DoTest1.OnNext(new DoTest1Command() 
		{
		});
    }

    public virtual void ExecuteLoadTest()
    {
		LoadTest.OnNext(new LoadTestCommand() 
		{
		});
    }

    /// <summary>
    /// Entries read each signal through its virtual getter; all three register ParameterType void,
    /// matching their parameterless Execute methods.
    /// </summary>
    protected override void FillCommands(List<ViewModelCommandInfo> list)
    {
        base.FillCommands(list);
        list.Add(new ViewModelCommandInfo("DoTest2", DoTest2){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("DoTest1", DoTest1){ ParameterType = typeof(void)});
        list.Add(new ViewModelCommandInfo("LoadTest", LoadTest){ ParameterType = typeof(void)});
    }

    protected override void FillProperties(List<ViewModelPropertyInfo> list)
    {
        base.FillProperties(list);
        // Both flags are true: All is a collection whose items are view models.
        list.Add(new ViewModelPropertyInfo(_All,true,true,false,false));
    }
}
