using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a looping sprite animation on an Image (the loading spinners): one sprite every
/// FrameTime seconds while it plays and is not paused.
/// </summary>
public class SimpleAnimator : MonoBehaviour
{
    public Image Target;
    public Sprite[] Sprites;
    public float FrameTime = 0.1f;
    public bool PlayOnAwake = true;
    public bool pause;

    private bool _playing;
    private int _frame;
    private float _elapsed;

    void Awake()
    {
        if (Target == null)
        {
            Target = GetComponent<Image>();
        }
        _playing = PlayOnAwake;
    }

    /// <summary>
    /// Goes on from the sprite it stopped at.
    /// </summary>
    public void Resume()
    {
        _playing = true;
        pause = false;
    }

    /// <summary>
    /// Stops and goes back to the first sprite.
    /// </summary>
    public void Stop()
    {
        _playing = false;
        _frame = 0;
        _elapsed = 0f;
        ShowFrame();
    }

    void Update()
    {
        if (!_playing || pause || Sprites == null || Sprites.Length == 0 || FrameTime <= 0f)
        {
            return;
        }

        _elapsed += Time.deltaTime;
        while (_elapsed >= FrameTime)
        {
            _elapsed -= FrameTime;
            _frame = (_frame + 1) % Sprites.Length;
        }
        ShowFrame();
    }

    private void ShowFrame()
    {
        if (Target != null && Sprites != null && Sprites.Length > 0)
        {
            Target.sprite = Sprites[_frame];
        }
    }
}
