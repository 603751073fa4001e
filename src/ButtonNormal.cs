/*
 * Turns a Button into a two-state control that looks fixed in each state. Awake copies the
 * button's ColorTint or SpriteSwap settings into an active and an inactive set, each with every
 * state the same. UpdateButton applies one set to the button and its Image, and shows or hides an
 * optional CanvasGroup of content to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonNormal : MonoBehaviour
{
    public CanvasGroup _CanvasContent;

    private Button _button;
    private Image _image;

    private SpriteState _spriteActive;
    private SpriteState _spriteInActive;

    private ColorBlock _colorActive;
    private ColorBlock _colorInActive;

    public void Awake()
    {
        this._button = this.GetComponent<Button>();
        this._image = this.GetComponent<Image>();

        // If the Button is missing, none of the sets are built, and UpdateButton later returns
        // early.
        if (this._button == null)
            return;

        if (this._button.transition == Selectable.Transition.ColorTint)
        {
            var colors = this._button.colors;

            this._colorActive = colors;
            this._colorInActive = colors;

            // The active block uses normalColor for every state, so hovering or pressing an active
            // button does not change its tint.
            this._colorActive.normalColor = colors.normalColor;
            this._colorActive.highlightedColor = colors.normalColor;
            this._colorActive.pressedColor = colors.normalColor;
            this._colorActive.disabledColor = colors.normalColor;

            // The inactive block uses the original pressedColor for every state. For example, a
            // white normal and grey pressed button shows grey everywhere when inactive.
            this._colorInActive.normalColor = colors.pressedColor;
            this._colorInActive.highlightedColor = colors.pressedColor;
            this._colorInActive.pressedColor = colors.pressedColor;
            this._colorInActive.disabledColor = colors.pressedColor;
        }
        else if (this._button.transition == Selectable.Transition.SpriteSwap)
        {
            // The new SpriteState values start empty and only the three sprites below are set. The
            // active set repeats the original highlighted sprite, and the inactive set repeats the
            // original disabled sprite.
            this._spriteActive = new SpriteState();
            this._spriteInActive = new SpriteState();

            this._spriteActive.highlightedSprite = this._button.spriteState.highlightedSprite;
            this._spriteActive.pressedSprite = this._button.spriteState.highlightedSprite;
            this._spriteActive.disabledSprite = this._button.spriteState.highlightedSprite;

            this._spriteInActive.highlightedSprite = this._button.spriteState.disabledSprite;
            this._spriteInActive.pressedSprite = this._button.spriteState.disabledSprite;
            this._spriteInActive.disabledSprite = this._button.spriteState.disabledSprite;
        }
    }

    public void UpdateButton(bool active)
    {
		if (_button == null || _image == null)
			return;

        if (this._button.transition == Selectable.Transition.ColorTint)
        {
            this._button.colors = active ? this._colorActive : this._colorInActive;
            this._image.color = active ? _colorActive.normalColor : this._colorInActive.normalColor;
        }
        else if (this._button.transition == Selectable.Transition.SpriteSwap)
        {
            this._button.spriteState = active ? this._spriteActive : this._spriteInActive;
            // The Image's base sprite is replaced too, because a sprite swap only changes the
            // sprite during transitions.
            this._image.sprite = active ?
                this._spriteActive.highlightedSprite : this._spriteInActive.highlightedSprite;
        }

        if (_CanvasContent != null)
        {
            _CanvasContent.interactable = active;
            // Inactive content is fully transparent and ignores raycasts, yet it stays active in
            // the hierarchy.
            _CanvasContent.alpha = active ? 1 : 0;
            _CanvasContent.blocksRaycasts = active;
        }
    }
}
