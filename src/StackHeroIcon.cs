/*
 * Drives one hero icon in a stack: team colour, sprite, border, stun overlay and a highlight
 * effect, plus DOTween animations for appearing, moving, fading, dying and removal. Each animation
 * kills any sequence held in _sequence before building its own, so only one runs at a time, and
 * each clears _sequence when it finishes. The icon reads the bound Hero only in CheckChangeState,
 * so callers invoke that method to reflect the hero's state.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StackHeroIcon : MonoBehaviour
{
    public Image BG;
    public Image HeroIconImage;
    public Image Ignore;
    public Image Border;
    public GameObject Effect;
    public CanvasGroup CanvasGroupStack;
    Color32 _colorDeath = new Color32(0, 0, 0, 100);
    Color32 _colorNormal = new Color32(0, 0, 0, 0);

    bool _isTeam1;
    public bool IsTeam1
    {
        get { return _isTeam1; }
        set
        {
            _isTeam1 = value;

            // Team 1 gets a green background; the other team gets red.
            BG.color = _isTeam1 ? new Color32(0, 255, 0, 255) : new Color32(255, 0, 0, 255);
        }
    }

    Sprite _icon;
    public Sprite Icon
    {
        get { return _icon; }
        set
        {
            _icon = value;
            HeroIconImage.sprite = _icon;
        }
    }

    [HideInInspector]
    public HeroBattleViewModel Hero;

    void Start()
    {
        // The icon starts with the effect hidden and without an extra Canvas on the hero image.
        SetEnableEffect(false);
    }

    public void SetBorder(Sprite sprite)
    {
        Border.sprite = sprite;
    }
    Sequence _sequence;
    bool _isRemove = false;

    public void CheckChangeState()
    {
        // Heroes that cannot be used are hidden at once. Dead heroes fade out through
        // AnimForDeath, but only when the icon is currently active. Living heroes are reactivated
        // if needed.
        if (Hero.CanUse)
        {
            if (Hero.IsDead)
            {
                if (gameObject.activeInHierarchy)
                    AnimForDeath();
            }
            else
            {
                if (!gameObject.activeInHierarchy)
                    gameObject.SetActive(true);

                // The Ignore overlay follows the stun state on every call.
                Ignore.enabled = Hero.HaveStun();
            }
        }
        else
            gameObject.SetActive(false);
    }

    public void SetEnableEffect(bool enable)
    {
        Effect.SetActive(enable);

        if (enable)
        {
            // A Canvas with overrideSorting gives the hero image its own sorting order of 2. It is
            // added only if it is missing, and it is destroyed when the effect is turned off.
            Canvas canvas = HeroIconImage.GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = HeroIconImage.gameObject.AddComponent<Canvas>();
                canvas.pixelPerfect = true;
                canvas.overrideSorting = true;
                canvas.sortingOrder = 2;
            }
        }
        else
        {
            Canvas canvas = HeroIconImage.GetComponent<Canvas>();
            if (canvas != null)
            {
                Destroy(canvas);
            }
        }

    }

    public void SetNewScaleAndPosition(Vector3 scale, Vector3 localPosition, bool isNew = false)
    {
        // New icons snap into place and fade in; existing icons slide and rescale.
        if (isNew)
            AnimForCreate(scale, localPosition);
        else
            AnimForUpdate(scale, localPosition);
    }

    public void Fade(Vector3 scale, Vector3 localPosition)
    {
        if (_sequence != null)
        {
            // Kill(false) drops the old sequence without completing it, so its OnComplete
            // callbacks, such as a pending position jump or deactivation, never run.
            _sequence.Kill(false);
            _sequence = null;
        }

        _sequence = DOTween.Sequence();

        // The icon fades out over 0.25 s, jumps to localPosition while invisible, then fades back
        // in over 0.25 s. Duration(true) is read after the first fade is appended, so it equals
        // 0.25 and the rescale runs alongside the fade-out.
        _sequence.Append(CanvasGroupStack.DOFade(0, 0.25f)
            .OnComplete(() =>
            {
                transform.localPosition = localPosition;
            }))
        .Insert(0, transform.DOScale(scale, _sequence.Duration(true)))
        .Append(CanvasGroupStack.DOFade(1, 0.25f))
        .OnComplete(() =>
        {
            _sequence.Kill(false);
            _sequence = null;   
        });
    }

    void AnimForCreate(Vector3 scale, Vector3 localPosition)
    {
        // Position and scale are set immediately; only the alpha animates, from 0 to 1 over 0.5 s.
        transform.localScale = scale;
        transform.localPosition = localPosition;

        if (_sequence != null)
        {
            _sequence.Kill(false);
            _sequence = null;
        }
        SetEnableEffect(false);
        CanvasGroupStack.alpha = 0;
        _sequence = DOTween.Sequence();
        _sequence.Append(CanvasGroupStack.DOFade(1, 0.5f))
            .OnComplete(() =>
            {
                _sequence.Kill(false);
                _sequence = null;
            });
    }

    void AnimForUpdate(Vector3 scale, Vector3 localPosition)
    {
        if (_sequence != null)
        {
            _sequence.Kill(false);
            _sequence = null;
        }

        _sequence = DOTween.Sequence();
        CanvasGroupStack.alpha = 1;
        // Once the move is appended, Duration(true) is 0.5, so moving and scaling start together
        // and both take 0.5 s.
        _sequence.Append(transform.DOLocalMove(localPosition, 0.5f))
        .Insert(0, transform.DOScale(scale, _sequence.Duration(true)))
        .OnComplete(() =>
        {
            _sequence.Kill(false);
            _sequence = null;
        });
    }

    void AnimForDeath()
    {
        if (_sequence != null)
        {
            _sequence.Kill(false);
            _sequence = null;
        }
        _sequence = DOTween.Sequence();
        // The object is deactivated only after the 0.5 s fade completes; a later sequence that
        // kills this one leaves the icon active.
        _sequence.Append(CanvasGroupStack.DOFade(0, 0.5f))
        .OnComplete(() =>
        {
            _sequence.Kill(false);
            _sequence = null;
            gameObject.SetActive(false);
        });
    }

    public void Remove()
    {
        // The flag makes Remove act once; later calls return immediately, even while the shrink is
        // still running.
        if (_isRemove) return;

        _isRemove = true;

        if (_sequence != null)
        {
            _sequence.Kill(false);
            _sequence = null;
        }
            
        _sequence = DOTween.Sequence();
        // The icon shrinks to zero scale over 0.3 s, then its whole game object is destroyed.
        _sequence.Append(transform.DOScale(Vector3.zero, 0.3f))
        .OnComplete(() =>
        {
            _sequence.Kill(false);
            _sequence = null;
            Destroy(gameObject);
        });
    }
}
