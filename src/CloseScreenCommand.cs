/*
 * Layer-close command whose constructor presets LayerType to Screen.
 */
using uFrame.MVVM.ViewModels;
public class CloseScreenCommand : CloseLayerCommand {
    #region Constructors
    public CloseScreenCommand() {
        LayerType = LayerType.Screen;
    }
    #endregion
}
