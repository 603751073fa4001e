using UnityEngine;
using UnityEngine.UI;

public class StreamingLoader : MonoBehaviour
{
    public SpriteMode Mode;
    public string StreamingKey;

    private SpriteRenderer _spriteRenderer;
    private Image _image;
    
    public bool ClearOnDestroy = true;

    // Use this for initialization
    void Awake ()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _image = GetComponent<Image>();
        if (!string.IsNullOrEmpty(StreamingKey))
        {
            Singleton<StreamingTextureManager>.Instance.LoadStreamingAssetToSprite(StreamingKey, sprite =>
            {
                if (sprite != null)
                {
                    if (Mode == SpriteMode.Image)
                    {
                        if (_image != null)
                        {
                            _image.sprite = sprite;
                        }
                    }
                    else
                    {
                        if (_spriteRenderer != null)
                        {
                            _spriteRenderer.sprite = sprite;
                        }
                    }
                }
            }, false);
        }
	}

    void OnDestroy()
    {
        if (ClearOnDestroy)
        {
            Singleton<StreamingTextureManager>.Instance.ClearCacheSpriteById(StreamingKey);
        }
    }

    public enum SpriteMode
    {
        SpriteRenderer,
        Image,
    }
}
