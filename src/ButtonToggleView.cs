/*
 * Makes a Button act as a toggle whose on/off state is the view model's Visible flag. After
 * binding, it captures the button's colour-tint or sprite-swap settings into fixed active and
 * inactive sets. Clicks run the model's toggle command. Each visibility change repaints the button
 * and image and passes the flag on to an optional linked content view.
 */
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine.UI;

public class ButtonToggleView : ButtonToggleViewBase
{
    private Button _button;
    private Image _image;


    /// <summary>
    /// Built in AfterBind, each set gives its highlighted, pressed and disabled states one sprite,
    /// so the look does not change on hover or press.
    /// </summary>
    private SpriteState _spriteActive;
    private SpriteState _spriteInActive;

    /// <summary>
    /// Built in AfterBind: the active set uses the original normal colour for normal, highlighted,
    /// pressed and disabled, and the inactive set uses the original pressed colour, so the button
    /// looks held down while off.
    /// </summary>
    private ColorBlock _colorActive;
    private ColorBlock _colorInActive;
    /// <summary>
    /// Content view whose model's Visible follows this toggle; when it is left null, the toggle
    /// only restyles itself.
    /// </summary>
    [HideInInspector]
    public ViewBase ViewContent;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        UpdateButton();
        
        if (ViewContent == null || ViewContent.ViewModelObject == null) return;
        ViewContent.ViewModelObject.Visible = arg1;
    }

    protected override void InitializeViewModel(ViewModel model)
    {
        base.InitializeViewModel(model);

    }

    public override void Bind()
    {
        base.Bind();
    }

    public override void AfterBind()
    {
        base.AfterBind();
        // Starts on, so the first UpdateButton paints the active look.
        ButtonToggle.Visible = true;
        _button = GetComponent<Button>();
        _image = GetComponent<Image>();

        // Without a Button there is nothing to capture or listen to, and UpdateButton keeps
        // returning early.
        if (_button == null) return;
        if (_button.transition == Selectable.Transition.ColorTint)
        {
            var colors = _button.colors;
            _colorActive = colors;
            _colorInActive = colors;

            _colorActive.normalColor = colors.normalColor;
            _colorActive.highlightedColor = colors.normalColor;
            _colorActive.pressedColor = colors.normalColor;
            _colorActive.disabledColor = colors.normalColor;

            _colorInActive.normalColor = colors.pressedColor;
            _colorInActive.highlightedColor = colors.pressedColor;
            _colorInActive.pressedColor = colors.pressedColor;
            _colorInActive.disabledColor = colors.pressedColor;
        }
        else if (_button.transition == Selectable.Transition.SpriteSwap)
        {
            _spriteActive = new SpriteState();
            _spriteInActive = new SpriteState();

            _spriteActive.highlightedSprite = _button.spriteState.highlightedSprite;
            // Active sprites all take the original highlighted sprite; the inactive ones below all
            // take the original disabled sprite.
            _spriteActive.pressedSprite = _button.spriteState.highlightedSprite;
            _spriteActive.disabledSprite = _button.spriteState.highlightedSprite;

            _spriteInActive.highlightedSprite = _button.spriteState.disabledSprite;
            _spriteInActive.pressedSprite = _button.spriteState.disabledSprite;
            _spriteInActive.disabledSprite = _button.spriteState.disabledSprite;
        }

        _button.onClick.AddListener(OnClickButtonToggle);
        UpdateButton();
    }


    private void OnClickButtonToggle()
    {
        ButtonToggle.ExecuteToggle();
    }

    private void UpdateButton()
    {
        // Visible can change before AfterBind has looked up the components, and until both exist
        // nothing is painted.
        if (_button == null || _image == null) return;
        if (_button.transition == Selectable.Transition.ColorTint)
        {
            _button.colors = ButtonToggle.Visible ? _colorActive : _colorInActive;
            // The image is tinted directly as well, since both tint sets now hold one colour
            // across their states.
            _image.color = ButtonToggle.Visible ? _colorActive.normalColor : _colorInActive.normalColor;
        }
        else if (_button.transition == Selectable.Transition.SpriteSwap)
        {
            _button.spriteState = ButtonToggle.Visible ? _spriteActive : _spriteInActive;
            _image.sprite = ButtonToggle.Visible ? _spriteActive.highlightedSprite : _spriteInActive.highlightedSprite;
        }
    }
}
