/*
 * Runs a dialogue panel with a left and a right speech bubble. UpdateView builds the ordered list
 * of filled bubbles and resets _contextIndex, and it must run before OnUpdateMessage or OnSkip,
 * which both use that list. OnUpdateMessage starts a coroutine that types the current bubble's
 * text a chunk at a time while a looping typing sound plays. OnSkip either completes the running
 * text at once or moves to the next bubble, and tells the caller when the conversation is
 * finished. Messages have the ##name## placeholder replaced by UserName.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ConversationTemplate : MonoBehaviour
{
    private const string NICK_NAME_PATTERN = "##name##";
    private const int MAX_MESSAGE_WIDTH = 810;
    private const int CHARACTER_MARGIN = 10;
    public BubbleContent LeftSide, RightSide;
    [HideInInspector]
    public string UserName;
    /// <summary>
    /// Bubbles in the order they were filled (left before right in Map2Char scenes); _contextIndex
    /// points into this list.
    /// </summary>
    private List<BubbleContent> _bubleContents;
    private int _contextIndex;
    private BubbleContent _currentBuble;
    private bool _isTextAnim;
    private StorySceneType _currentSceneType;
    /// <summary>
    /// Characters revealed per typing step; SplitString lengthens a chunk by one when it ends in a
    /// backslash.
    /// </summary>
    private int _chunkSize = 2;
    private MasterAlign _currentMessageAlign;

    /// <summary>
    /// Seconds waited after each chunk: at 0.1, a 20-character message in 2-character chunks takes
    /// 10 steps, about 1 second.
    /// </summary>
    public float TypeSpeed = 0.1f;

    private Coroutine _textTween;
    /// <summary>
    /// In Map2Char scenes both sides are filled, from the first left and the first right character.
    /// In other scenes only one side is filled, from the active character or else the first
    /// character in the list, and the other side is hidden.
    /// </summary>
    public void UpdateView(List<CharacterInStory> datas, StorySceneType type)
    {
        _bubleContents = new List<BubbleContent>();
        _contextIndex = 0;
        _currentSceneType = type;

        var leftCharacter = datas.FirstOrDefault(x => x.Side == MasterAlign.Left);
        var rightCharacter = datas.FirstOrDefault(x => x.Side == MasterAlign.Right);

        // If Map is 2 character just right and left side, therefore I just fill left side and right side 
        if (type == StorySceneType.Map2Char)
        {
            OnFillData(leftCharacter, LeftSide);
            OnFillData(rightCharacter, RightSide);
        }
        else
        {
            var currentCharacter = datas.FirstOrDefault(x => x.IsActiveChar);
            if (currentCharacter != null)
            {
                // Alignment is set only in single-side scenes, and UpdateAlignMessage is never
                // called for Map2Char.
                _currentMessageAlign = currentCharacter.MessageAlign;

                var isLeftSide = currentCharacter.Side == MasterAlign.Left;
                if (isLeftSide)
                {
                    RightSide.VisibleAll = false;
                    OnFillData(currentCharacter, LeftSide);
                }
                else
                {
                    LeftSide.VisibleAll = false;
                    OnFillData(currentCharacter, RightSide);
                }
            }
            else
            {
                // An empty list leaves no bubble filled, so the list stays empty.
                currentCharacter = datas.FirstOrDefault();
                if (currentCharacter != null)
                {
                    _currentMessageAlign = currentCharacter.MessageAlign;

                    var isLeftSide = currentCharacter.Side == MasterAlign.Left;
                    if (isLeftSide)
                    {
                        RightSide.VisibleAll = false;
                        OnFillData(currentCharacter, LeftSide);
                    }
                    else
                    {
                        LeftSide.VisibleAll = false;
                        OnFillData(currentCharacter, RightSide);
                    }
                }
                
            }
        }

        // Blanks the shown text while Message keeps the full string, so typing starts from empty.
        for (int i = 0; i < _bubleContents.Count; i++)
        {
            var data = _bubleContents[i];
            Utilities.SetTextFormatLine(data.TxtMessage, string.Empty, "{0}");
        }
    }

    /// <summary>
    /// The bubble at _contextIndex is typed. At index 0 every other bubble is hidden; at later
    /// indexes the others stay visible, dimmed and without a skip icon. For example, in Map2Char
    /// the first call shows only the left bubble, and after OnSkip moves to 1 the left bubble stays
    /// on screen, greyed.
    /// </summary>
    public void OnUpdateMessage()
    {
        for (int i = 0; i < _bubleContents.Count; i++)
        {
            var data = _bubleContents[i];
            if (i == _contextIndex)
            {
                OnSetTween(data);
            }
            else
            {
                if (_contextIndex == 0)
                {
                    data.VisibleBuble = false;
                }
                else
                {
                    data.VisibleIcon = false;
                    data.HighLightBubble = false;
                }
            }
        }
    }

    /// <summary>
    /// Adds side to the list in call order; a CharImgId of 0 hides the name, and an empty message
    /// hides the bubble.
    /// </summary>
    private void OnFillData(CharacterInStory data, BubbleContent side)
    {
        _bubleContents.Add(side);
        // Set Name
        side.VisibleName = data.CharImgId != 0;
        if (data.CharImgId != 0)
        {
            side.VisibleName = true;
            side.Name = data.CharName;
        }
        else
        {
            side.VisibleName = false;
            side.Name = string.Empty;
        }

        // Set Message
        if (!string.IsNullOrEmpty(data.Message))
        {
            side.VisibleBuble = true;
            side.Message = OnCheckRichText(data.Message);
        }
        else
        {
            side.VisibleBuble = false;
            side.Message = string.Empty;
        }
    }

    /// <summary>
    /// Returns false while the conversation goes on and true when it is over. During typing it
    /// stops the coroutine and the sound, shows the whole message and returns false. Otherwise it
    /// advances, and returns true once past the last bubble or when the next bubble has no message.
    /// For example, with a left message and an empty right one, the skip after the left text
    /// finishes moves to index 1, finds it empty and returns true.
    /// </summary>
    public bool OnSkip()
    {

        if (_isTextAnim)
        {
            if(_textTween != null)
                StopCoroutine(_textTween);
            if(_currentSceneType != StorySceneType.Map2Char)
                UpdateAlignMessage(_currentBuble.TxtMessage, _currentBuble.Message);
            Utilities.SetTextFormatLine(_currentBuble.TxtMessage, _currentBuble.Message, "{0}");
            _isTextAnim = false;
            _currentBuble.VisibleIcon = true;
            // Stops the same looping sound that OnTweenText started, found by the "TypeMessage"
            // key.
            AudioManager.Instance.StopSound(Service<MasterSettingService>.Instance.GetMusicByType("TypeMessage"));
            return false;
        }
        _contextIndex++;
        if (_contextIndex < _bubleContents.Count)
        {
            if (!string.IsNullOrEmpty(_bubleContents[_contextIndex].Message))
            {
                OnUpdateMessage();
                return false;
            }
        }

        return true;
    }

    // Update Align message
    private void UpdateAlignMessage(TextMeshProUGUI txt, string content)
    {
        if (txt == null || string.IsNullOrEmpty(content))
        {
            return;
        }
        switch (_currentMessageAlign)
        {
            case MasterAlign.Left:
                txt.alignment = TextAlignmentOptions.TopLeft;
                break;
            case MasterAlign.Right:
                txt.alignment = TextAlignmentOptions.TopRight;
                break;
            case MasterAlign.Center:
                txt.alignment = TextAlignmentOptions.Top;
                break;
        }
    }

    /// <summary>
    /// The skip icon stays hidden until typing ends. Message was already substituted in OnFillData;
    /// substituting again replaces placeholders left there while UserName was empty.
    /// </summary>
    private void OnSetTween(BubbleContent buble)
    {
        _currentBuble = buble;
        _currentBuble.VisibleIcon = false;
        if (!string.IsNullOrEmpty(_currentBuble.Message))
        {
            _currentBuble.VisibleBuble = true;
            _currentBuble.HighLightBubble = true;
        }
        var str = OnCheckRichText(_currentBuble.Message);
        // Update align message
        if (_currentSceneType != StorySceneType.Map2Char)
        {
            UpdateAlignMessage(_currentBuble.TxtMessage, str);
        }
        // The handle is kept so OnSkip can stop this coroutine.
        _textTween = StartCoroutine(OnTweenText(_currentBuble.TxtMessage, str));
    }

    /// <summary>
    /// Appends one chunk per step and waits TypeSpeed after each, so "Hello" shows "He", "Hell" and
    /// "Hello" over three waits. An empty message gives a single step.
    /// </summary>
    private IEnumerator OnTweenText(TextMeshProUGUI txt, string str)
    {
        _isTextAnim = true;
        AudioManager.Instance.PlaySound(Service<MasterSettingService>.Instance.GetMusicByType("TypeMessage"), true);
        var fullText = new List<string>();
        SplitString(str, _chunkSize, fullText);
        var content = string.Empty;
        for (int i = 0; i < fullText.Count; i++)
        {
            content += fullText[i];
            Utilities.SetTextFormatLine(txt, content, "{0}");
            yield return new WaitForSeconds(TypeSpeed);
        }
        _isTextAnim = false;
        _currentBuble.VisibleIcon = true;
        AudioManager.Instance.StopSound(Service<MasterSettingService>.Instance.GetMusicByType("TypeMessage"));
    }

    /// <summary>
    /// Null or empty content yields one entry, content itself. A chunk ending in a backslash takes
    /// one more character, and i moves past it, so a backslash never shows without the character
    /// after it. For example, with size 2, the characters a, \, n, b give "a\n" and then "b".
    /// </summary>
    private void SplitString(string content, int chunkSize, List<string> outPut)
    {
        if (string.IsNullOrEmpty(content))
        {
            outPut.Add(content);
            return;
        }

        for (var i = 0; i < content.Length; i += chunkSize)
        {
            var numberOfCharacter = i + chunkSize;
            // For the last short chunk the length is the remaining characters: for "Hello" at
            // i=4, 5-4=1, giving "o".
            var tempString = content.Substring(i, numberOfCharacter > content.Length ? content.Length - i : chunkSize);

            if (tempString.EndsWith("\\"))
            {
                numberOfCharacter += 1;
                // At the end of the string this length is the remaining characters.
                tempString = content.Substring(i, numberOfCharacter > content.Length ? content.Length - i : chunkSize + 1);
                i = i + 1;
            }
            outPut.Add(tempString);
        }
    }

    /// <summary>
    /// Returns content unchanged when UserName or content is null or empty.
    /// </summary>
    public string OnCheckRichText(string content)
    {
        if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(content))
        {
            return content;
        }

        return content.Replace(NICK_NAME_PATTERN, UserName);
    }
}

/// <summary>
/// UI references for one side of the panel. The write-only properties push values straight into the
/// UI, while Message only stores the string that OnSetTween types out.
/// </summary>
[Serializable]
public class BubbleContent
{
    public TextMeshProUGUI TxtMessage, TxtCharacterName;
    public GameObject NameHolder, BubleHolder;
    public Image ImageBubble;
    public GameObject SkipIcon;
    private string message;
    /// <summary>
    /// Shows msg immediately without changing the stored Message.
    /// </summary>
    public void SetMassage(string msg)
    {
        Utilities.SetTextFormatLine(TxtMessage, msg, "{0}");
    }

    public string Message
    {
        get { return message; }
        set { message = value; }
    }

    /// <summary>
    /// TxtMessage and TxtCharacterName must be assigned; only ImageBubble is null-checked in this
    /// class.
    /// </summary>
    public void Reset()
    {
        message = string.Empty;
        TxtMessage.text = string.Empty;
        TxtCharacterName.text = string.Empty;
    }
    public string Name
    {
        set
        {
            Utilities.SetTextFormatLine(TxtCharacterName, value, "{0}");
        }
    }

    public bool VisibleName
    {
        set
        {
            Utilities.SetActive(NameHolder, value);
        }
    }
    public bool VisibleBuble
    {
        set
        {
            Utilities.SetActive(BubleHolder, value);
        }
    }

    public bool VisibleIcon
    {
        set
        {
            Utilities.SetActive(SkipIcon, value);
        }
    }

    /// <summary>
    /// True gives a white tint; false gives a half-grey tint, which dims the bubble. Without an
    /// image nothing changes.
    /// </summary>
    public bool HighLightBubble
    {
        set
        {
            if (ImageBubble != null)
            {
                if (value)
                {
                    ImageBubble.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    ImageBubble.color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
            }
        }
    }

    /// <summary>
    /// Sets bubble and name together; the skip icon is left as it is.
    /// </summary>
    public bool VisibleAll
    {
        set

        {
            VisibleBuble = value;
            VisibleName = value;
        }
    }
}
