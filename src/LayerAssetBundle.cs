/*
 * Edit-mode background layer that pins itself to its parent's origin. It can rebuild its sprite
 * from MainTexture so that any texture fills the same 12.8 × 7.2 units, and it assigns each child
 * to the Parallax or Default layer. Front and back children have their z kept on the correct side
 * of zero.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
[ExecuteInEditMode]
public class LayerAssetBundle : MonoBehaviour
{
	public enum LayerBGType
	{
		Background,
		Ground,
		Frontground,
		Midground
	}

	private const string ParallaxLayer = "Parallax";

	private const string DefaultLayer = "Default";

	public Texture2D MainTexture;

	private SpriteRenderer _mainSprite;

	private const float PosThreshold = 0.0001f;

	public bool IsLoopTop = true;

	public bool IsLoopBottom = true;

	public LayerBGType LayerType = LayerBGType.Ground;

	private const int BG_SIZE_BASE_WIDTH = 1280;

	private const int BG_SIZE_BASE_HEIGHT = 720;

	/// <summary>
	/// OnEnable calls Awake again, so enabling the object, including in edit mode, re-pins it to
	/// zero.
	/// </summary>
	private void Awake()
	{
		base.transform.localPosition = Vector3.zero;
		_mainSprite = GetComponent<SpriteRenderer>();
	}

	private void OnEnable()
	{
		Awake();
	}

	[ContextMenu("Reload Texture")]
	public void Reload()
	{
		if (MainTexture == null || _mainSprite == null)
		{
			Debug.LogError("Please set texture before reload!");
			return;
		}
		OnLoadBackground(_mainSprite, CreateSprite(MainTexture));
		base.transform.localPosition = Vector3.zero;
	}

	public List<GameObject> CollectChild()
	{
		List<GameObject> list = new List<GameObject>();
		int childCount = base.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			GameObject gameObject = base.transform.GetChild(i).gameObject;
			// Ground children go to Default, and every other layer type goes to Parallax.
			gameObject.layer = LayerMask.NameToLayer((LayerType != LayerBGType.Ground) ? "Parallax" : "Default");
			list.Add(gameObject);
		}
		return list;
	}

	[ContextMenu("Validate Child")]
	public void ValidateChild()
	{
		int childCount = base.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			GameObject gameObject = base.transform.GetChild(i).gameObject;
			Transform transform = gameObject.transform;
			switch (LayerType)
			{
			case LayerBGType.Frontground:
				if (transform.localPosition.z > 0f)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -0.0001f);
				}
				break;
			case LayerBGType.Background:
				if (transform.localPosition.z < 0f)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0.0001f);
				}
				break;
			}
		}
	}

	public Sprite CreateSprite(Texture2D tex)
	{
		// Centre pivot, 100 pixels per unit, tight mesh.
		return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100f, 0u, SpriteMeshType.Tight);
	}

	private void OnLoadBackground(SpriteRenderer sprRender, Sprite sprite)
	{
		sprRender.sprite = sprite;
		// Float division: a 2560×1440 texture gives a scale of 0.5 × 0.5, so 25.6 × 14.4 units
		// become 12.8 × 7.2.
		float x = BG_SIZE_BASE_WIDTH / sprite.rect.width;
		float y = BG_SIZE_BASE_HEIGHT / sprite.rect.height;
		sprRender.transform.localScale = new Vector3(x, y, 1f);
	}
}
