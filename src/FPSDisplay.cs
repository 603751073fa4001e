/*
 * Shows the frame rate in a Text and tints it from red to green. A coroutine started in Start
 * measures frames and real time over each Frequency-second window and updates FramesPerSec and the
 * label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{

    public Text TextInfo;
    public Text Text;

    private const string TextFormat = "{0} FPS";

    private int _lastFrameCount;
    private float _lastTime;
    private float _timeSpan;
    private int _frameCount;

    public int FramesPerSec { get; protected set; }

    public float Frequency = 0.5f;

    

    private void Start()
    {
        StartCoroutine(Memory());
        StartCoroutine(Fps());
    }

    IEnumerator Memory()
    {
        while (true)
        {
            yield return new WaitForSeconds(Frequency);
        }
    }

    IEnumerator Fps()
    {
        while (true)
        {

            _lastFrameCount = Time.frameCount;
            _lastTime = Time.realtimeSinceStartup;

            yield return new WaitForSeconds(Frequency);

            _timeSpan = Time.realtimeSinceStartup - _lastTime;
            _frameCount = Time.frameCount - _lastFrameCount;

            // Frames over real seconds in the window: 30 frames in 0.5 s gives 60.
            FramesPerSec = Mathf.RoundToInt(_frameCount / _timeSpan);

            // The "00" format pads single digits, so 7 shows as 07 FPS.
            Text.text = string.Format(TextFormat, FramesPerSec.ToString("00"));
            // Red at 20 FPS or less, green at 35 or more since Lerp clamps t; at 26 the colour is
            // (26 - 20) / 15 = 0.4 of the way.
            Text.color = Color.Lerp(Color.red, Color.green, Mathf.Min(1f, (FramesPerSec - 20) / 15f));
        }
    }
}
