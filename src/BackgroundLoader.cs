/*
 * Loads a background sprite by key and shows it on the Image or SpriteRenderer found on this
 * object. Load resolves the key to an asset id once, then requests the sprite through AssetManager
 * and keeps the returned reference id. Unload hides the graphic and releases that reference. The
 * object must call Unload itself, including when AutoLoad loaded it in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

/// <summary>
/// For cache background
/// </summary>
public class BackgroundLoader : MonoBehaviour {

	public string BackgroundKey;

	[Header("You stick it, you clear cache it!")]
	public bool AutoLoad;

	private Image _image;
	private SpriteRenderer _spriteRenderer;

	/// <summary>
	/// 0 means no id has been resolved yet. Unload does nothing until Load has set the id.
	/// </summary>
	private long _id;
	private long _idRef;

	private bool IsValid()
	{
		return _image != null || _spriteRenderer != null;
	}

	private void CheckGet()
	{
		if (_image == null) _image = GetComponent<Image>();
		if (_spriteRenderer == null) _spriteRenderer = GetComponent<SpriteRenderer>();
	}

	private void Awake()
	{
		CheckGet();
		
		if (AutoLoad)
		{
			Load();
		}
	}

	public void Unload()
	{
		if (_id != 0)
		{
			VisibleImage(false);
			AssetManager.Instance.UnloadSprite(_id, _idRef);
		}
	}

	private void VisibleImage(bool isVisible)
	{
		if (isVisible)
		{
			if (_image != null)
			{
				_image.color = Color.white;
			}

			if (_spriteRenderer != null)
			{
				_spriteRenderer.color = Color.white;
			}
		}
		else
		{
			if (_image != null)
			{
				_image.color = Color.clear;
			}

			if (_spriteRenderer != null)
			{
				_spriteRenderer.color = Color.clear;
			}
		}
	}

	public void Load()
	{
		CheckGet();

		if (!IsValid())
			return;

		if (!string.IsNullOrEmpty(BackgroundKey))
		{
			// The id is looked up only on the first Load, so a later change to BackgroundKey has
			// no effect while _id is non-zero.
			if (_id == 0)
			{
				_id = Service<MasterSettingService>.Instance.SettingScreen.GetBackground(BackgroundKey);
			}

			_idRef = AssetManager.Instance.LoadSpriteWithReference(_id, (sprite) =>
			{
				if (sprite != null)
				{
					// When both components are present, only the Image gets the sprite, but
					// VisibleImage tints both.
					if (_image != null)
					{
						_image.sprite = sprite;
					}
					else if (_spriteRenderer != null)
					{
						_spriteRenderer.sprite = sprite;
					}
					
					VisibleImage(true);
				}
			});
		}
	}
}
