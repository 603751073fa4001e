/*
 * Extends a background sprite by placing a repeat mesh on one of its four sides, stretched along
 * that side's axis by RepeatRange and sized to the sprite across it. The mesh gets a copy of the
 * sprite's material whose texture is shifted one tile toward that side. Repeat goes through every
 * item. Each item is laid out only once, guarded by IsScaled, but its material is rebuilt on every
 * call. Top and Bottom meshes can be hidden through Repeat's flags. OnDestroy drops the texture
 * and mesh references the items hold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine.Unity.Modules;
using Spine;

public class BackgroundRepeater : MonoBehaviour
{
    /// <summary>
    /// Default for RepeatItem.OffsetMask: how far along the repeat axis the mesh is pulled back
    /// over the sprite when a mask is set.
    /// </summary>
    private const float OffsetLinearMask = 0.3f; //LinearMask 끝 (비율 0~1)

    /// <summary>
    /// Local z given to every repeat mesh, placing it just off the sprite's plane.
    /// </summary>
    private const float ZOrderOffset = -0.00001f; //Sort

    /// <summary>
    /// Settings for one repeated side. IsScaled records that UpdatePosition has already laid this
    /// item out.
    /// </summary>
    [Serializable]
    public class RepeatItem {
        public RepeatSideType RepeatSide;

        public SpriteRenderer Source;

        public MeshRenderer Repeat;

        public Texture2D Mask;

        public bool IsScaled = false;

        //Mask 커버 범위
        public float OffsetMask = OffsetLinearMask;
    }

	public List<RepeatItem> MeshRenderers;

    /// <summary>
    /// Local scale applied along the repeat axis: y for Top and Bottom, x for Left and Right.
    /// </summary>
    public float RepeatRange = 10f;

    public enum RepeatSideType {
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>
    /// The flags only hide Top or Bottom meshes. Left and Right are shown whenever their renderers,
    /// materials and sprite are present.
    /// </summary>
    public void Repeat(bool isRepeatTop = true, bool isRepeatBottom = true)
    {
        var count = this.MeshRenderers.Count;
        for (int i = 0; i < count; i++)
        {
            var item = this.MeshRenderers[i];
            if (!item.IsScaled)
                this.UpdatePosition(item);
            this.UpdateMaterial(item, isRepeatTop, isRepeatBottom);
        }
    }

    private void UpdatePosition(RepeatItem item)
    {
        var sprite = item.Source;
        var mesh = item.Repeat;
        var side = item.RepeatSide;

        if (mesh == null || sprite == null) return;

        // The ratio of half-widths becomes the scale across the repeat axis, so the mesh matches
        // the sprite. For example, a sprite extent of 5 over a mesh extent of 2.5 gives a scale of
        // 2. The mesh bounds here are read before the new scale is set.
        float widthOffset = sprite.bounds.extents.x / mesh.bounds.extents.x;
        float heightOffset = sprite.bounds.extents.y / mesh.bounds.extents.y;

        if(side == RepeatSideType.Bottom || side == RepeatSideType.Top)
            mesh.transform.localScale = new Vector3(widthOffset, RepeatRange, 1);
        else
			mesh.transform.localScale = new Vector3(RepeatRange, heightOffset, 1);

        // The sum of both half-heights is the distance between centres at which the two edges
        // meet. Dividing by the sprite's and this object's local scale turns it into local units.
        // For example, extents 4 and 6 with sprite scale 1 and this scale 2 give 5.
        var normalizedHeight = (sprite.bounds.extents.y + mesh.bounds.extents.y) / sprite.transform.localScale.y;
        normalizedHeight /= this.transform.localScale.y;

        var normalizedWidth = (sprite.bounds.extents.x + mesh.bounds.extents.x) / sprite.transform.localScale.x;
        normalizedWidth /= this.transform.localScale.x;

        // With a mask, the mesh is pulled OffsetMask toward the sprite so the faded edge overlaps
        // it. Left and Right use the same value on x.
        var heightOffsetMask = 0f;
        if (item.Mask != null) heightOffsetMask = item.OffsetMask;

        var position = Vector3.zero;
        switch (side)
        {
            case RepeatSideType.Top:
                position = new Vector3(0, normalizedHeight - heightOffsetMask, ZOrderOffset);
                break;
            case RepeatSideType.Bottom:
                position = new Vector3(0, -normalizedHeight + heightOffsetMask, ZOrderOffset);
                break;
            case RepeatSideType.Left:
                position = new Vector3(-normalizedWidth + heightOffsetMask, 0, ZOrderOffset);
                break;
            case RepeatSideType.Right:
                position = new Vector3(normalizedWidth - heightOffsetMask, 0, ZOrderOffset);
                break;
        }
        mesh.transform.localPosition = position;

        // This is set only after a completed layout, so an item skipped for a null renderer is
        // tried again on the next Repeat.
        item.IsScaled = true;
    }

    private void UpdateMaterial(RepeatItem item, bool isRepeatTop, bool isRepeatBottom)
    {
        var sprite = item.Source;
        var mesh = item.Repeat;
        var side = item.RepeatSide;

        if (mesh == null || sprite == null) return;
        if (mesh.materials == null || sprite.sprite == null) return;

        // A disabled side is hidden and keeps its previous material.
        if ((side == RepeatSideType.Top && !isRepeatTop) || 
            (side == RepeatSideType.Bottom && !isRepeatBottom))
        {
            Utilities.SetActive(mesh.gameObject, false);
            return;
        }
            
        // Makes sure slot 0 exists before it is overwritten.
        if (mesh.materials.Length == 0)
            mesh.materials = new Material[1];
        
        Texture2D texture = sprite.sprite.texture;

        // The materials array is read, edited and assigned back so the renderer takes the change.
        // A new copy of the sprite's shared material is made on every call.
        var materials = mesh.materials;
        materials[0] = new Material(sprite.sharedMaterial);
        mesh.materials = materials;
        
		var material = materials[0];

        // The mask shader is looked up by name. If it isn't found, the copied shader stays and the
        // Mask texture is not set.
        var shader = Shader.Find("FXMaker/Mask Alpha Blended");
        if (shader != null)
        {
            material.shader = shader;
            if (item.Mask != null)
                material.SetTexture("_Mask", item.Mask);
        }

        material.mainTexture = texture;

        // The texture offset is one whole tile toward the repeat side at scale 1, for example (0,
        // 1) for Top.
        Vector2 offsetValue = Vector2.zero;
        switch (side)
        {
            case RepeatSideType.Top:
                offsetValue = new Vector2(0, 1f);
                break;
            case RepeatSideType.Bottom:
                offsetValue = new Vector2(0, -1f);
                break;
            case RepeatSideType.Left:
				offsetValue = new Vector2(-1f, 0);
				break;
            case RepeatSideType.Right:
				offsetValue = new Vector2(1f, 0);
				break;
        }
        material.mainTextureOffset = offsetValue;
        material.mainTextureScale = Vector2.one;
        
        Utilities.SetActive(mesh.gameObject, true);
	}

    /// <summary>
    /// Drops the mask texture and mesh references held by each item.
    /// </summary>
    private void OnDestroy() {
        foreach (var renderer in this.MeshRenderers)
        {
            renderer.Mask = null;
            renderer.Repeat = null;
        }
    }
}
