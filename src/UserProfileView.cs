/*
 * Shows a player's profile card: the avatar loaded by id, a header with the nickname and level,
 * and introduction text that can be expanded or collapsed. Every change to the text or the open
 * state goes through UpdateContentLayout. That method sets the panel height and toggle icon, and
 * shows the placeholder text only on the player's own profile while the text is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileView : MonoBehaviour
{
    public Image Avatar;
    public Text HeaderText;
    public RectTransform InfoRect;
    public Text Content;
    public Image ToggleIcon;

    /// <summary>
    /// Index 0 is shown while the text is open and index 1 while it is closed, so the array needs
    /// at least two sprites.
    /// </summary>
    public Sprite[] ToggleIconSprites;
    public GameObject DefaultText;

    private bool _isContentOpen;
    private bool _isMine;

    private void Awake()
    {
        HeaderText.text = string.Empty;
        Content.text = string.Empty;
        // _isMine is still false here, so the placeholder starts hidden and the panel starts
        // closed.
        UpdateContentLayout();
    }

    public void Show(long avatarId, string nickname, int level, string content, bool isMine)
    {
        // Set before SetContent, so the placeholder check uses the new owner flag.
        _isMine = isMine;
        AssetManager.Instance.LoadSprite(avatarId, (sprite) =>
        {
            // The sprite arrives later through a callback. The check skips the assignment if
            // nothing was loaded or the Image is gone.
            if (sprite != null && Avatar != null)
            {
                Avatar.sprite = sprite;
            }
        });
        // For example, nickname "Hero" and level 12 give "Hero    Lv12", with four spaces between
        // them.
        HeaderText.text = string.Format("{0}    Lv{1}", nickname, level);
        // Each Show starts collapsed, whatever state the previous profile was left in.
        _isContentOpen = false;
        SetContent(content);
    }

    public void ForceCloseContent()
    {
        _isContentOpen = false;
        UpdateContentLayout();
    }

    public void SetContent(string content)
    {
        Content.text = content;
        UpdateContentLayout();
    }

    public void ToggleContent()
    {
        _isContentOpen = !_isContentOpen;
        UpdateContentLayout();
    }

    private void UpdateContentLayout()
    {
        var size = InfoRect.sizeDelta;
        // The height is 452 when open and 200 when closed. Only the y value changes, and the width
        // is kept.
        size.y = _isContentOpen ? 452 : 200;
        InfoRect.sizeDelta = size;

        ToggleIcon.sprite = _isContentOpen ? ToggleIconSprites[0] : ToggleIconSprites[1];
        // Reads the text from the Text component, so it reflects whatever was last set through
        // SetContent.
        DefaultText.SetActive(_isMine && string.IsNullOrEmpty(Content.text));
    }
}
