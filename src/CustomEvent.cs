/*
 * Nests two commands: one passes a sender view-model type with an argument array, the other an
 * adventure-map mission view model.
 */
using System;
using uFrame.MVVM.ViewModels;

public class CustomEvent
{
    public class PassParam : ViewModelCommand
    {
        public Type SenderViewModel { get; set; }
        public object[] args { get; set; }
    }
    public class AdventureMapMissionClick : ViewModelCommand
    {
        public AdventureMapMissionViewModel adventureMapMissionViewModel { get; set; }
    }
}
