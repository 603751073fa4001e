/*
 * Empty ViewModelCommand subclass whose type alone identifies a click-this-category message.
 */
using uFrame.MVVM.ViewModels;
public class ClickThisCategoryCommand : ViewModelCommand {
}
