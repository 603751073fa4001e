/*
 * Declares three command types for the story views: selecting a chapter, loading a part story and
 * selecting a part story. Only the part story selection carries an argument, the chosen story view
 * model.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using System.Runtime.CompilerServices;

public class SelectThisChapterCommand : ViewModelCommand
{
    
    public SelectThisChapterCommand()
    {
    }
}

public class SelectPartStoryCommand : ViewModelCommand
{
    
    private StoryViewModel _Argument;
    
    
    public SelectPartStoryCommand()
    {
    }
    
    public StoryViewModel Argument
    {
        get
        {
            return _Argument;
        }
        set
        {
            _Argument = value;
        }
    }
}

public class LoadPartStoryCommand : ViewModelCommand
{
    
    
    public LoadPartStoryCommand()
    {
    }
}
