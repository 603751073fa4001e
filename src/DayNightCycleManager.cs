/*
 * Tints a scene between day and night from the local clock. Awake runs one update, and then one
 * runs every IntervalTime seconds. UpdateTime maps the clock to a value from 0 at midnight to 1 at
 * noon and passes it through NightCurve into _timeLine, which the material and sprite updates then
 * read. DisableCycle stops all clock-driven updates. OnValueChange feeds a value straight into the
 * curve and repaints, without switching the day and night object sets.
 */
using UnityEngine;

public class DayNightCycleManager : MonoBehaviour {
    const int HOUR_BLOCK = 12;

    const string SATURATION = "_Saturation";
    const string BRIGHTNESS = "_Brightness";
    const string CONTRAST = "_Contrast";
    const string THRESHOLD = "_Threshold";

    public bool DisableCycle = false;

	/// <summary>
	/// For each block, TargetColor is used at _timeLine 0 and BaseColor at _timeLine 1.
	/// </summary>
	[Header("Target color at Night")]
    public BlockColor Background;
    public BlockColor Midground;
    public BlockColor Building;

    public SpriteRenderer SpriteDay;
    public SpriteRenderer SpriteNight;
    public SpriteRenderer[] SpriteLights;
	
	[Header("Object that only show at day")]
    public GameObject[] ObjectsAtDay;

	[Header("Object that only show at night")]
    public GameObject[] ObjectsAtNight;

	[Header("Curve of light at Day/Night")]
    public AnimationCurve NightCurve;

    public int IntervalTime = 60;
	
	/// <summary>
	/// Clock values below this threshold count as night and switch ObjectsAtNight on. With 0.5,
	/// both 18:00 and 06:00 give exactly 0.5 and count as day.
	/// </summary>
	[Header("Time for night")]
	[Range(0, 1)]
    public float TwilightAt = 0.5f;

	[Range(0, 1)]
    private float _timeLine = 0;

    float _timeCount = 0;
	
    private bool _callTheWolf = false;
    /// <summary>
    /// Setting this shows ObjectsAtDay when false and ObjectsAtNight when true, and hides the other
    /// set.
    /// </summary>
    private bool CallTheWolf
    {
        get
        {
            return _callTheWolf;
        }
        set
        {
            _callTheWolf = value;
            for (var i = 0; i < ObjectsAtDay.Length; i++)
            {
                var go = ObjectsAtDay[i];
                Utilities.SetActive(go, !value);
            }

            for (var i = 0; i < ObjectsAtNight.Length; i++)
            {
                var go = ObjectsAtNight[i];
                Utilities.SetActive(go, value);
            }
        }
    }

    void Awake()
    {
        _timeCount = 0f;
        InternalUpdate();

        foreach(var item in SpriteLights)
        {
            if(item != null)
            {
                // The light sprites stay hidden entirely when the cycle is disabled.
                Utilities.SetActive(item.gameObject, !DisableCycle);
            }
        }
    }
    
	public void OnValueChange(float value)
	{
		_timeLine = NightCurve.Evaluate(value);
        Debug.LogError("day " + _timeLine);

		UpdateMaterial(Building);
		UpdateMaterial(Background);
		UpdateMaterial(Midground);

        UpdateSprite(SpriteDay, false);
        UpdateSprite(SpriteNight);
        UpdateSprites(SpriteLights);
    }

    public void UpdateTime()
    {
        var now = System.DateTime.Now;
        var nowMinutes = now.TimeOfDay.Hours * 60 + now.TimeOfDay.Minutes;
        var baseMinutes = 0;
        // Afternoon times are folded onto the morning scale. At 18:00, 1080 minutes become 360
        // with base 1, giving |1 − 360/720| = 0.5. At 06:00 the value is |0 − 0.5| = 0.5, at noon
        // it is 1, and at midnight it is 0.
        if (nowMinutes >= HOUR_BLOCK * 60)
        {
            baseMinutes = 1;
            nowMinutes -= HOUR_BLOCK * 60;
        }
        var time = Mathf.Abs(baseMinutes - nowMinutes * 1.0f / (HOUR_BLOCK * 60));
        CallTheWolf = time < TwilightAt;
        _timeLine = NightCurve.Evaluate(time);
    }

    private void Update()
    {
        if (DisableCycle)
        {
            return;
        }
        _timeCount += Time.deltaTime;
        // After Awake, the next clock check comes only once more than IntervalTime seconds of
        // frame time have added up.
        if (_timeCount > IntervalTime)
        {
            _timeCount = 0f;
            InternalUpdate();
        }
    }

    void InternalUpdate()
    {
        if (DisableCycle)
        {
            return;
        }
        UpdateTime();
		UpdateMaterial(Building);
		UpdateMaterial(Background);
		UpdateMaterial(Midground);

        UpdateSprite(SpriteDay, false);
        UpdateSprite(SpriteNight);
        UpdateSprites(SpriteLights);
    }

    /// <summary>
    /// Update the material to the intented color
    /// </summary>
    void UpdateMaterial(BlockColor targetColor)
    {
        var childMat = targetColor.Material;
        // A material missing any of the four shader properties is left untouched.
        if (childMat != null &&
            childMat.HasProperty(SATURATION) &&
            childMat.HasProperty(BRIGHTNESS) &&
            childMat.HasProperty(CONTRAST) &&
            childMat.HasProperty(THRESHOLD))
        {
            // The vector components x, y, z and w feed saturation, brightness, contrast and
            // threshold in that order.
            var saturation = Mathf.Lerp(targetColor.TargetColor.x, targetColor.BaseColor.x, _timeLine);
            var brightness = Mathf.Lerp(targetColor.TargetColor.y, targetColor.BaseColor.y, _timeLine);
            var contrast = Mathf.Lerp(targetColor.TargetColor.z, targetColor.BaseColor.z, _timeLine);
            var threshold = Mathf.Lerp(targetColor.TargetColor.w, targetColor.BaseColor.w, _timeLine);

            childMat.SetFloat(SATURATION, saturation);
            childMat.SetFloat(BRIGHTNESS, brightness);
            childMat.SetFloat(CONTRAST, contrast);
            childMat.SetFloat(THRESHOLD, threshold);
        }
    }

    void UpdateSprites(SpriteRenderer[] sprites, bool atNight = true)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            UpdateSprite(sprites[i], atNight);
        }
    }
    void UpdateSprite(SpriteRenderer sprite, bool atNight = true)
    {
        if (sprite != null)
        {
            var color = sprite.color;
            // Day sprites get alpha _timeLine, and night and light sprites get 1 − _timeLine, so
            // at _timeLine 0.25 the night sprite is 75% opaque and the day sprite 25%.
            var value = atNight ? 1 - _timeLine : _timeLine;
            color.a = value;
            sprite.color = color;
        }
    }
}
