/*
 * Thin wrappers over Sprite.Create with no extrude: one fixes 100 pixels per unit, the other a
 * full-rect mesh.
 */
using UnityEngine;

public class SpriteUtil
{
	public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, SpriteMeshType meshType = SpriteMeshType.FullRect)
	{
		return Sprite.Create(texture, rect, pivot, 100f, 0, meshType);
	}

	public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, int pixelPerUnit)
	{
		return Sprite.Create(texture, rect, pivot, pixelPerUnit, 0, SpriteMeshType.FullRect);
	}
}
