/*
 * Splits a Spine skeleton's rendering at slots whose data name contains a back or front marker.
 * Each resulting part renderer gets a sorting order and depth parsed from that name. OnSeparator
 * does the whole job in order: find the animation and renderer, add a SkeletonRenderSeparator if
 * absent, register the marked slots and parse their values into orders, create the part renderers,
 * then assign each part its order. The orders dictionary is the state shared with
 * AddPartsRenderer, whose part names are what the final loop looks up.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity.Modules;
using System.Linq;
using Spine.Unity;
using System;
using Spine;

public class BoneSeparator : MonoBehaviour
{
    /// <summary>
    /// Marker searched for in slot data names. It is also the key in orders and can become a part
    /// renderer's name.
    /// </summary>
    private const string SEPARATE_BACK = "separate_back";

    private const string SEPARATE_FRONT = "separate_front";

    private SkeletonRenderSeparator _separator;

    private SkeletonAnimation _skeletonAnimation;

    /// <summary>
    /// Maps each found marker to the values GetParams parsed: x is the sorting order and z the
    /// depth. It is rebuilt on each OnSeparator call.
    /// </summary>
    private Dictionary<string, Vector3> orders;

    public void OnSeparator()
    {
        if (_skeletonAnimation == null)
        {
            _skeletonAnimation = GetComponent<SkeletonAnimation>();

            if (_skeletonAnimation == null)
                return;
        }

        if (_skeletonAnimation.skeleton == null)
            return;

        orders = new Dictionary<string, Vector3>();

        //Separator component
        _separator = GetComponent<SkeletonRenderSeparator>();
        if (_separator == null)
            _separator = gameObject.AddComponent<SkeletonRenderSeparator>();
        
        var slots = _skeletonAnimation.Skeleton.Slots;
        // Only the first slot whose data name contains each marker is used.
        Slot separateBackSlot = slots.FirstOrDefault(slot =>
                                                     slot.Data.ToString().Contains(SEPARATE_BACK));
        Slot separateFrontSlot = slots.FirstOrDefault(slot =>
                                                      slot.Data.ToString().Contains(SEPARATE_FRONT));

        var skeletonRenderer = GetComponent<SkeletonRenderer>();
        
        if (skeletonRenderer == null)
            return;
        
        _separator.SkeletonRenderer = skeletonRenderer;

        if (separateBackSlot != null)
        {
            _skeletonAnimation.separatorSlots.Add(separateBackSlot);
            var paramArray = separateBackSlot.Data.ToString().Split('-');
            var param = GetParams(paramArray);

            orders.Add(SEPARATE_BACK, param);
        }

		if (separateFrontSlot != null)
		{
			_skeletonAnimation.separatorSlots.Add(separateFrontSlot);
			var paramArray = separateFrontSlot.Data.ToString().Split('-');
			var param = GetParams(paramArray);

			orders.Add(SEPARATE_FRONT, param);
		}

		// With no separator slot nothing is split, though the separator component has already been
		// added and linked.
		if (_skeletonAnimation.separatorSlots.Count == 0)
			return;

        _separator.enabled = true;
        // N separator slots cut the skeleton into N + 1 parts.
        AddPartsRenderer(_skeletonAnimation.separatorSlots.Count + 1);

        var attachmentCount = 0;
        for (int i = 0; i < _separator.partsRenderers.Count; i++)
        {
            var parts = _separator.partsRenderers[i];

            if (parts == null)
                continue;
            
            Vector3 param;
			// Parts are matched by GameObject name, which AddPartsRenderer set from the orders
			// keys. An unmatched part gets order 0 and depth 0.
			if (orders.TryGetValue(parts.name, out param))
			{
				attachmentCount++;
				// The cast truncates the parsed order, so 2.7 becomes 2.
				SetPartOrder(parts.GetComponent<MeshRenderer>(), (int)param.x, param.z);
			}
			else if (orders.TryGetValue(parts.name, out param))
            {
                attachmentCount++;
                SetPartOrder(parts.GetComponent<MeshRenderer>(), (int)param.x, param.z);
            }
            else
					SetPartOrder(parts.GetComponent<MeshRenderer>());
        }
    }

    private void SetPartOrder(MeshRenderer meshRenderer, int orderInLayer = 0, float zOrder = 0)
    {
        if (meshRenderer == null)
            return;

        meshRenderer.sortingOrder = orderInLayer;
        
        Utilities.SetPosition(meshRenderer.gameObject, new Vector3(0, 0, zOrder), true);
    }

    /// <summary>
    /// Reads pieces 1 and 2 of the dash-split name, dropping the first two characters of each. Any
    /// 'n' in a piece, the dropped characters included, negates its value. For example,
    /// "a-xn3-yp1.5" gives (-3, 0, 1.5). Fewer than three pieces gives zero, and a piece that
    /// doesn't parse throws.
    /// </summary>
    private Vector3 GetParams(string[] arr)
    {
        Vector3 startPos = Vector3.zero;
        if (arr.Length > 2)
        {
            try
            {
                int positive = 1;
                string pValue = arr[1];
                if (pValue.Contains("n"))
                    positive = -1;
                startPos.x = positive * float.Parse(pValue.Substring(2, pValue.Length - 2));

                positive = 1;
                pValue = arr[2];
                if (pValue.Contains("n"))
                    positive = -1;
                startPos.z = positive * float.Parse(pValue.Substring(2, pValue.Length - 2));

                return startPos;
            }
            catch (Exception)
            {
                throw;
            }
        }

        return startPos;
    }

    /// <summary>
    /// Appends count new part renderers, naming each from the list size at that step. The first
    /// gets the first orders key, the last gets the last key when there are two or more, and the
    /// rest get their index. For example, count 3 on an empty list gives key0, "1", key1.
    /// </summary>
    private void AddPartsRenderer(int count)
    {
        var parts = _separator.partsRenderers;

        for (int i = 0; i < count; i++)
        {
            var index = parts.Count;

            var layer = index.ToString();
            if(index == 0)
                layer = orders.Keys.ElementAt(0);
			else if (index >= count-1 && orders.Count > 1)
				layer = orders.Keys.ElementAt(orders.Count-1);

			var p = SkeletonPartsRenderer.NewPartsRendererGameObject(_separator.transform, layer);
                
            parts.Add(p);

            // Each part after the first copies the previous part's sorting layer and takes its
            // order plus 5.
            if (index <= 0)
                continue;

            var prev = parts[index - 1];

            if (prev == null)
                continue;

            var prevRenderer = prev.GetComponent<MeshRenderer>();
			var currRenderer = p.GetComponent<MeshRenderer>();

            if (prevRenderer == null || currRenderer == null)
                continue;

            var sortLayerId = prevRenderer.sortingLayerID;
            var sortingOrder = prevRenderer.sortingOrder;

            currRenderer.sortingLayerID = sortLayerId;
            currRenderer.sortingOrder = sortingOrder + 5;
        }
    }
}
