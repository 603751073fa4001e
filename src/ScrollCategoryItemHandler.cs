/*
 * Fills a scroll cell with a category title and hero icons, but builds real icons only for entries
 * on screen. SetUp places one lightweight placeholder per hero under heroesParent. Each frame,
 * Update compares every tracked child's world rect with the rect of the container two levels up.
 * Placeholders that overlap it are swapped for pooled HeroIconMiniHandler objects, and real icons
 * that no longer overlap are swapped back to placeholders. A child's sibling index is its hero's
 * index in myLstHero, so heroesParent must hold only these children, in list order.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HeroSubCatData
{
    public string categoryTitle;
    public List<HeroIconMiniData> lstHeroData = new List<HeroIconMiniData>();
}

public class ScrollCategoryItemHandler : ScrollItem
{
    public string prefabName;
    public Text lb_categoryTitle;
    public Transform heroesParent;
    public List<HeroIconMiniHandler> lstItemHandler;

    private List<HeroIconMiniData> myLstHero;

    private List<RectTransform> lstItemTrans = new List<RectTransform>();
    private string tempObjectName = "ScrollItems/EmptyObjectForScrollCategoryItemHandler";
    private Transform container;
    private Rect containerRect;
    private Bounds containerBounds;

    /// <summary>
    /// The container is found once, from the grandparent, and its rect is measured again with each
    /// new cell content, not every frame.
    /// </summary>
    private void SetupContainer()
    {
        if(container == null)
            container = transform.parent.parent; 

        containerRect = GetWorldRect(container.GetComponent<RectTransform>());
    }

    private void Update()
    {
        CheckItemShowHide();
    }

    /// <summary>
    /// Builds a rect at the bottom-left world corner, which GetWorldCorners returns first, with the
    /// local size scaled by 1/100. For example, a 200 by 100 rect gives a size of 2 by 1.
    /// </summary>
    public static Rect GetWorldRect(RectTransform rt)
    {
        Vector2 s = Vector2.one / 100; //uiScale

        Vector3[] corners = new Vector3[4];
        rt.GetWorldCorners(corners);

        Vector3 tl = corners[0];

        Vector2 worldScale = new Vector2(s.x * rt.rect.size.x, s.y * rt.rect.size.y);

        return new Rect(tl, worldScale);
    }

    void CheckItemShowHide() //tempName
    {
        if (container == null)
            return;

        for (int count = lstItemTrans.Count, i = 0; i < count; i++)
        {
            RectTransform trans = lstItemTrans[i];
            Rect rectWorld = GetWorldRect(trans);

            if (containerRect.Overlaps(rectWorld))
            {
                // Placeholders and real icons are told apart only by GameObject name. Pooled icons
                // must therefore be named prefabName and placeholders tempObjectName.
                if (trans.gameObject.name == tempObjectName)
                {
                    var handler = CreateRealObject();
                    // The placeholder's sibling index picks the hero; for example, a placeholder
                    // at index 3 shows myLstHero[3]. The real icon is moved to that index before
                    // the placeholder goes back to the pool.
                    int siblingIdx = trans.GetSiblingIndex();
                    handler.Setup(myLstHero[siblingIdx].UserHero);
                    handler.SelectThisHero = myLstHero[siblingIdx].SelectThisHero;

                    myLstHero[siblingIdx].Handler = handler;
                    RectTransform rt = handler.GetComponent<RectTransform>();
                    rt.SetSiblingIndex(siblingIdx);

                    lstItemTrans.Remove(trans);
                    ResourceManager.Instance.ReturnObjectToPool(trans.gameObject);
                    
                }
                else
                {
                    //it's inside the container, and
                    //it already a correct real object, do nothing
                }
            }
            else
            {
                // An off-screen real icon is replaced by a placeholder at the same sibling index,
                // so later entries keep their positions and their index mapping.
                if (trans.gameObject.name == prefabName)
                {
                    var tempTransform = CreateEmptyObject();
                    tempTransform.SetSiblingIndex(trans.GetSiblingIndex());

                    lstItemTrans.Remove(trans);
                    ResourceManager.Instance.ReturnObjectToPool(trans.gameObject);
                }
            }
        }
    }

    void SetUp(List<HeroIconMiniData> lstHero, string category)
    {
        lb_categoryTitle.text = category;
        string resPath = prefabName;
        this.myLstHero = lstHero;

        // Every child from the previous content goes back to the pool, so each hero in the new
        // list starts as a placeholder.
        while (lstItemTrans.Count > 0)
        {
            ResourceManager.Instance.ReturnObjectToPool(lstItemTrans[0].gameObject);
            lstItemTrans.RemoveAt(0);
        }
        int length = Mathf.Min(lstItemTrans.Count, lstHero.Count);
        for (int i = 0; i < length; i++)
        {
            var itemHandler = lstItemTrans[i].GetComponent<HeroIconMiniHandler>();
            if(itemHandler == null)
                continue;
            lstItemTrans[i].SetSiblingIndex(i);
            itemHandler.Setup(lstHero[i].UserHero);
            itemHandler.SelectThisHero = lstHero[i].SelectThisHero;
            lstHero[i].Handler = itemHandler;
            
        }

        if (lstHero.Count > lstItemTrans.Count)
        {
            for (int i = lstItemTrans.Count; i < lstHero.Count; i++)
            {
                CreateEmptyObject();
            }
        }

        if (lstItemTrans.Count > 0)
        {
            while (lstItemTrans.Count > lstHero.Count)
            {
                ResourceManager.Instance.ReturnObjectToPool(lstItemTrans[lstHero.Count].gameObject);
                lstItemTrans.RemoveAt(lstHero.Count);
            }
        }
    }

    public RectTransform CreateEmptyObject()
    {
        GameObject go = ResourceManager.Instance.GetObjectFromPool(tempObjectName);
        // The pool may return nothing for the placeholder path. In that case a bare GameObject
        // with a RectTransform and the placeholder name is built, so the name check still
        // recognises it.
        if (go == null)
        {
            go = new GameObject();
            go.name = tempObjectName;
            go.AddComponent<RectTransform>();
        }
        RectTransform trans = go.GetComponent<RectTransform>();
        go.transform.SetParent(heroesParent, false);
        go.gameObject.SetActive(true);
        lstItemTrans.Add(trans);
        return trans;
    }

    /// <summary>
    /// Expects the pool to return an instance of prefabName that carries a HeroIconMiniHandler. The
    /// new child is the last sibling until the caller moves it.
    /// </summary>
    public HeroIconMiniHandler CreateRealObject()
    {
        GameObject go = ResourceManager.Instance.GetObjectFromPool(prefabName);
        go.transform.SetParent(heroesParent, false);
        go.gameObject.SetActive(true);
        lstItemTrans.Add(go.GetComponent<RectTransform>());
        return go.GetComponent<HeroIconMiniHandler>();
    }

    public override void ScrollCellContent(object data)
    {
        var heroSub = (HeroSubCatData)data;
        SetupContainer();
        SetUp(heroSub.lstHeroData, heroSub.categoryTitle);
    }
}
