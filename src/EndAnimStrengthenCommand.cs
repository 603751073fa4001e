/*
 * Empty ViewModelCommand subtype with no fields or methods of its own.
 */
using uFrame.MVVM.ViewModels;

public class EndAnimStrengthenCommand : ViewModelCommand
{
} // end EndAnimStrengthenCommand
