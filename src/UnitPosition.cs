/*
 * Computes world positions for up to five unit slots per side by passing pixel coordinates through
 * ResolutionManager, so every getter recomputes on each access and follows the current resolution.
 * Left-side slots sit at pixel x 0 and below; right-side slots start at
 * ResolutionManager.Instance.width and mirror the same offsets outward. Every converted result
 * copies its y into z. The Get…Position helpers map 1–5 to a slot and return slot 1 for any other
 * number. GetMissionPosisionChapter_1 returns fixed coordinates with no conversion.
 */
using UnityEngine;

/*
 * Vector3 position base
 */
public static class UnitPosition
{
	/// <summary>
	/// These slots alternate rows. Odd slots sit at HEIGHT_DEFAULT_FOR_UNIT_1 and even slots are
	/// lowered by HEIGHT_DISTANCE_BETWEEN_TWO_ROW, each slot 80 pixels further left. The −0.5 shift
	/// is applied in world units after conversion.
	/// </summary>
	public static Vector3 PosHero_1
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (0, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1));
			// z takes the converted y, so depth follows height.
			return new Vector3 (v2.x - 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 PosHero_2
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-80, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - GameDefine.HEIGHT_DISTANCE_BETWEEN_TWO_ROW));
			return new Vector3 (v2.x - 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 PosHero_3
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-160, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1));
			return new Vector3 (v2.x - 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 PosHero_4
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-240, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - GameDefine.HEIGHT_DISTANCE_BETWEEN_TWO_ROW));
			return new Vector3 (v2.x - 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 PosHero_5
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-320, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1));
			return new Vector3 (v2.x - 0.5f, v2.y, v2.y);
		}
	}
	/// <summary>
	/// Mirror of the PosHero slots: x is width plus the same offsets, shifted +0.5 unit instead of
	/// −0.5. For example, slot 3 sits at width + 160 pixels and then half a unit further right.
	/// </summary>
	public static Vector3 RightHero_1
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1));
			return new Vector3 (v2.x + 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 RightHero_2
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 80, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - GameDefine.HEIGHT_DISTANCE_BETWEEN_TWO_ROW));
			return new Vector3 (v2.x + 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 RightHero_3
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 160, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1));
			return new Vector3 (v2.x + 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 RightHero_4
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 240, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - GameDefine.HEIGHT_DISTANCE_BETWEEN_TWO_ROW));
			return new Vector3 (v2.x + 0.5f, v2.y, v2.y);
		}
	}
	public static Vector3 RightHero_5
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 320, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1));
			return new Vector3 (v2.x + 0.5f, v2.y, v2.y);
		}
	}
		
	/// <summary>
	/// Turn-based slots use individual pixel offsets around HEIGHT_DEFAULT_FOR_UNIT_1 instead of
	/// the two-row pattern, with no half-unit shift. For example, slot 3 is at x −230.88 and 131.04
	/// pixels below the default height.
	/// </summary>
	public static Vector3 TurnBasePosHero_1
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-158.34f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 + 20.28f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBasePosHero_2
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-200, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 50.70f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBasePosHero_3
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-230.88f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 131.04f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBasePosHero_4
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-290.16f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 6.24f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBasePosHero_5
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (-327.60f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 81.90f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}

	/// <summary>
	/// Mirror of the TurnBasePosHero slots: the same y offsets, with x at width plus each left
	/// slot's offset magnitude.
	/// </summary>
	public static Vector3 TurnBaseRightHero_1
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 158.34f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 + 20.28f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBaseRightHero_2
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 200, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 50.70f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBaseRightHero_3
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 230.88f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 131.04f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBaseRightHero_4
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 290.16f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 6.24f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}
	public static Vector3 TurnBaseRightHero_5
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width + 327.6f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 - 81.90f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}

	/// <summary>
	/// A single slot at x +160, on the inner side of 0, unlike TurnBasePosHero_1 at −158.34, with
	/// the same +20.28 height offset.
	/// </summary>
	public static Vector3 TurnBasePosHeroReview_1
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (160f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 + 20.28f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}

	/// <summary>
	/// Right-side counterpart at width − 158.34, inside the width rather than beyond it.
	/// </summary>
	public static Vector3 TurnBaseRightHeroReview_1
	{
		get
		{
			Vector2 v2 = ResolutionManager.Instance.ConvertFromVectorPixelsToVectorUnit (new Vector2 (ResolutionManager.Instance.width - 158.34f, GameDefine.HEIGHT_DEFAULT_FOR_UNIT_1 + 20.28f));
			return new Vector3 (v2.x, v2.y, v2.y);
		}
	}

	/// <summary>
	/// Any number outside 1–5, including 0 and negatives, returns slot 1, so 0 and 1 both give the
	/// first slot.
	/// </summary>
	public static Vector3 GetTurnBaseRightUnitPosition (int num)
	{
		switch (num)
		{
		case 1:
			return TurnBaseRightHero_1;
		case 2:
			return TurnBaseRightHero_2;
		case 3:
			return TurnBaseRightHero_3;
		case 4:
			return TurnBaseRightHero_4;
		case 5:
			return TurnBaseRightHero_5;
		default:
			return TurnBaseRightHero_1;
		}
	}

	/// <summary>
	/// Same 1–5 mapping over the left turn-based slots, with slot 1 as the fallback.
	/// </summary>
	public static Vector3 GetTurnBaseUnitPosition (int num)
	{
		switch (num)
		{
		case 1:
			return TurnBasePosHero_1;
		case 2:
			return TurnBasePosHero_2;
		case 3:
			return TurnBasePosHero_3;
		case 4:
			return TurnBasePosHero_4;
		case 5:
			return TurnBasePosHero_5;
		default:
			return TurnBasePosHero_1;
		}
	}

	/// <summary>
	/// Same 1–5 mapping over the right-side slots, with slot 1 as the fallback.
	/// </summary>
	public static Vector3 GetRightUnitPosition (int num)
	{
		switch (num)
		{
		case 1:
			return RightHero_1;
		case 2:
			return RightHero_2;
		case 3:
			return RightHero_3;
		case 4:
			return RightHero_4;
		case 5:
			return RightHero_5;
		default:
			return RightHero_1;
		}
	}

	/// <summary>
	/// Same 1–5 mapping over the left-side slots, with slot 1 as the fallback.
	/// </summary>
	public static Vector3 GetUnitPosition (int num)
	{
		switch (num)
		{
		case 1:
			return PosHero_1;
		case 2:
			return PosHero_2;
		case 3:
			return PosHero_3;
		case 4:
			return PosHero_4;
		case 5:
			return PosHero_5;
		default:
			return PosHero_1;
		}
	}

	/// <summary>
	/// Indices 0–9 are zero-based here, unlike the 1–5 helpers. They return ten fixed coordinates
	/// with z 0 that are not converted through ResolutionManager; any other index gives the origin.
	/// </summary>
	public static Vector3 GetMissionPosisionChapter_1 (int index)
	{
		switch (index)
		{
		case 0:
			return new Vector3 (-148f, 174f, 0f);
		case 1:
			return new Vector3 (-201f, 100f, 0f);
		case 2:
			return new Vector3 (-139f, 64f, 0f);
		case 3:
			return new Vector3 (-169, -8f, 0f);
		case 4:
			return new Vector3 (-112f, -71f, 0f);
		case 5:
			return new Vector3 (-31f, -155f, 0f);
		case 6:
			return new Vector3 (37f, -89f, 0f);
		case 7:
			return new Vector3 (94f, -146f, 0);
		case 8:
			return new Vector3 (181f, -195f, 0f);
		case 9:
			return new Vector3 (280f, -170f, 0);
		default:
			return new Vector3 (0f, 0f, 0f);
		}
	}
}
