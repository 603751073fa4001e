/*
 * Drives a hero review screen. Each added hero is instantiated into the next slot of ListSlot, the
 * selected slot is highlighted, and scale and motion changes are applied to the hero in that slot.
 * ReviewHome.Current indexes ListSlot throughout, and each use checks it against ListSlot.Count
 * first. The scale buttons write to ReviewHome.Scale, and selecting a slot copies that slot's
 * stored scale back into the view model. The skin and motion popups are plain panels switched on
 * and off.
 */
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

public class ReviewHomeView : ReviewHomeViewBase
{
    public GameObject PanelSkins;
	public GameObject PanelMotions;

	public Text LbScaleRatio;
    public GameObject ObjHeroAnimPrefab;
    public GameObject ObjHeroIconPrefab;
	
	public GameObject PanelAllSlot;
	/// <summary>
	/// Slots are filled in the order heroes are added, so the Nth hero added goes into
	/// ListSlot[N-1].
	/// </summary>
	public System.Collections.Generic.List<Transform> ListSlot;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
        gameObject.SetActive(arg1);
    }

    public override void ScaleChanged(float arg1)
	{
        base.ScaleChanged(arg1);

		// The label uses one decimal place, so a scale of 0.8999 shows as "0.9".
		LbScaleRatio.text = arg1.ToString("F1");

        // A selection past the last slot has no transform to scale, so only the label updates.
        if (ReviewHome.Current >= ListSlot.Count)
            return;
		Transform slot = ListSlot[ReviewHome.Current];
		slot.transform.localScale = new Vector3(arg1, arg1, arg1);

	}

	public override void CurrentChanged(int arg1)
    {
		base.CurrentChanged(arg1);

		Color colorSelect = Color.red;
		Color colorNormal = Color.white;
		// Unselected slots keep an almost transparent white background instead of hiding the
		// Image.
		colorNormal.a = 0.01f;
		for(int i = 0; i < ListSlot.Count; i++)
        {
			if ( i == arg1)
            {
				// GetComponentInParent checks the slot itself before its ancestors, so the Image
				// can sit on either.
				ListSlot[i].GetComponentInParent<Image>().color = colorSelect;
            }
            else
            {
				ListSlot[i].GetComponentInParent<Image>().color = colorNormal;
			}
        }

        HeroAnimationViewModel heroCtrl = ReviewHome.CurrentHero;
        // Each slot keeps its own localScale, so changing selection copies the new slot's x scale
        // into ReviewHome.Scale.
        if(heroCtrl != null && ReviewHome.Current < ListSlot.Count)
        {
            Transform slot = ListSlot[ReviewHome.Current];
            ReviewHome.Scale = slot.transform.localScale.x;
        }
    }

    public override void HeroesOnAdd(HeroAnimationViewModel arg1)
    {
        base.HeroesOnAdd(arg1);
        if (arg1 == null)
            return;

        // The hero has already been appended, so Count - 1 is its position. Heroes beyond the
        // number of slots get no view.
        int index = ReviewHome.Heroes.Count - 1;
        if(index < ListSlot.Count)
        {
            // InitView runs as a coroutine. The completion callback runs after its single yield,
            // once the view has been instantiated and parented under the slot, so
            // GetComponentInChildren can find it.
            Observable.FromCoroutine(
               () => InitView(ObjHeroAnimPrefab, arg1, Vector3.zero, true, ListSlot[index]),
               false
               )
               .Subscribe(i =>
               {
               },
               () =>
               {
                   var heroAnim = ListSlot[index].GetComponentInChildren<HeroAnimationView>();
                   if (heroAnim != null)
                   {
                       Utilities.SetLayerOnAll(heroAnim.gameObject, 5);
                   }
               }
                   );

        }
        
        

    }


    public override uFrame.MVVM.Views.ViewBase SkinsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }

    public override void SkinsAdded(uFrame.MVVM.Views.ViewBase view)
    {
        base.SkinsAdded(view);

    }

    public override void SkinsRemoved(uFrame.MVVM.Views.ViewBase view)
    {
        base.SkinsRemoved(view);

        // The removed skin's GameObject is destroyed so it does not stay in the scene.
        if (view != null && view.gameObject != null)
        {
            Destroy(view.gameObject);
        }

    }

    public override void IsShowHeroesChanged(bool arg1)
    {
        base.IsShowHeroesChanged(arg1);

		PanelAllSlot.SetActive(arg1);
    }

    public override uFrame.MVVM.Views.ViewBase MotionsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
    {
        return this.InstantiateView(viewModel);
    }

    public override void CurrentMotionChanged(ReviewMotionViewModel arg1)
    {
        base.CurrentMotionChanged(arg1);

        if (arg1 == null)
            return;
        // Motions are applied only to the hero in the selected slot. An index outside the slots is
        // ignored.
        if (ReviewHome.Current >= ListSlot.Count)
            return;

		Transform slot = ListSlot[ReviewHome.Current];
		var heroAnim = slot.GetComponentInChildren<HeroAnimationView>();
        if (heroAnim != null)
        {
            var skeleton = heroAnim.skeleton.skeleton;
            if (skeleton != null)
            {
                // Only animations that exist in the skeleton are played, looping on track 0.
                // Unknown names are ignored.
                var spineAnim = skeleton.data.FindAnimation(arg1.Name);
                if (spineAnim != null)
                {
                    heroAnim.skeleton.state.SetAnimation(0, arg1.Name, true);
                }
            }



        }

    }

    public override void CurrentSkinChanged(HeroSkinItemViewModel arg1)
    {
        base.CurrentSkinChanged(arg1);

    }

	private IEnumerator InitView(GameObject prefab, ViewModel viewModel, Vector3 pos, bool active, Transform parent)
	{
		var viewBase = InstantiateView(prefab, viewModel);
		InitTrans(viewBase, pos, active, parent);
		yield return null;
	}

	void InitTrans(ViewBase viewBase, Vector3 pos, bool active, Transform parent)
	{
		var t = viewBase.transform;
		t.SetParent(parent);
		// Position and scale are reset relative to the new parent before the active state is set.
		t.localScale = Vector2.one;
		t.localPosition = pos;
		t.gameObject.SetActive(active);
	}

	public void OnScaleUp()
    {
        // There is no upper limit, so each press adds 0.1.
        ReviewHome.Scale += 0.1f;
    }

    public void OnResetScale()
    {
        ReviewHome.Scale = 1.0f;
    }

    public void OnScaleDown()
    {
        var scale = ReviewHome.Scale - 0.1f;
        // The scale is clamped at zero, so 0.05 minus 0.1 gives 0.
        if (scale < 0f)
        {
            scale = 0;
        }
        ReviewHome.Scale = scale;
    }

    public void OnSelectHero(int index)
    {
        ReviewHome.Current = index;
        // After changing the selection, the view asks for the skin list to be reloaded for the
        // newly selected hero.
        ExecuteReviewReloadSkins();
    }

    public void OnShowSkinPopup()
    {
        PanelSkins.SetActive(true);
    }

    public void OnCloseSkinPopup()
    {
        PanelSkins.SetActive(false);
    }

    public void OnShowMotionPopup()
    {
		// An out-of-range selection leaves heroAnim null, so motion visibility stays as it was and
		// the panel still opens.
		Transform slot = ReviewHome.Current < ListSlot.Count ? ListSlot[ReviewHome.Current] : null;
		var heroAnim = slot != null ? slot.GetComponentInChildren<HeroAnimationView>() : null;
		if (heroAnim != null)
        {
            foreach (var motion in ReviewHome.Motions)
            {
                var spineAnim = heroAnim.skeleton.skeleton.data.FindAnimation(motion.Name);
                // Motions that the current hero's skeleton lacks are hidden in the popup.
                motion.Visible = spineAnim != null;
            }
        }

        PanelMotions.SetActive(true);
    }

    public void OnCloseMotionPopup()
    {
        PanelMotions.SetActive(false);
    }


}
