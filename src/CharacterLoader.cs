/*
 * Loads a character sprite by key into the Image on this object and resizes the Image to the
 * sprite's native size. The cached path goes through AssetManager and keeps a reference id that
 * Unload releases. The uncached path uses AssetLoaderManager and keeps no reference. Unload must
 * be called by the owner.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

public class CharacterLoader : MonoBehaviour 
{
	[Header("Master Setting Screen")]
	public string characterKey;

	[Header("You stick it, you clear cache it!")]
	public bool AutoLoad;

	private Image _image;

	private long _id;
	private long _idRef;

	/// <summary>
	/// Chooses between the cached AssetManager load and the uncached coroutine load.
	/// </summary>
	public bool IsCache = true;

	private void Awake()
	{
		_image = GetComponent<Image>();
		if (AutoLoad)
		{
			Load();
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
		}
		else
		{
			if (_image != null)
			{
				_image.color = Color.clear;
			}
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

	public void Load()
	{
		if (!string.IsNullOrEmpty(characterKey)
		    && _image != null)
		{
			// The id is resolved only once, so changing characterKey after the first Load does not
			// change which sprite is loaded.
			if (_id == 0)
			{
				_id = Service<MasterSettingService>.Instance.SettingScreen.GetCharacter(characterKey);
			}

			if (IsCache)
			{
				_idRef = AssetManager.Instance.LoadSpriteWithReference(_id, (sprite) =>
				{
					_image.sprite = sprite;
					_image.SetNativeSize();

					VisibleImage(true);
				});
			}
			else
			{
				// This path does not update _idRef, so _idRef keeps its previous value.
				AssetLoaderManager.Instance.LoadSpriteCoroutineWithoutCache(_id, (sprite) =>
				{
					_image.sprite = sprite;
					_image.SetNativeSize();

					VisibleImage(true);
				});
			}
		}
	}
}
