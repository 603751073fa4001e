/*
 * Displays one hero entry in the bag list. Each view model property handler writes to its own UI
 * element, and a pointer click sends the entry's click command to the view model. Optional
 * references are checked for null before use. The star images are gathered once during Bind, and
 * the rarity handler reuses them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HeroInBagView : HeroInBagViewBase, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler {

    private const string LevelFormat = "Lv. {0}";
    private const string HeroTypeFormat = "HeroTypes/{0}";

    public Image _ImgIcon;
    public Image _ImgType;
    public Text _TxtLevel;
    public Text _TxtName;
    public GameObject _ObjStars;
    public GameObject _ObjSelected;
    public GameObject _ObjectUsed;

    private Image[] _stars;
    private EventTrigger _eventTrigger;

    public override void Bind()
    {
        // Inactive children are included because stars are shown and hidden by toggling them. The
        // array is filled before base.Bind because RarityChanged returns early while it is still
        // null.
        if (_ObjStars != null)
        {
            _stars = _ObjStars.GetComponentsInChildren<Image>(true);
        }

        base.Bind();
    }

    public override void VisibleChanged(bool arg1) {
        base.VisibleChanged(arg1);
        SetActive(gameObject, arg1);
    }

    public override void IndexChanged(int arg1) {
        SetSiblingIndex(gameObject, arg1);
    }

    public override void IconChanged(long arg1) {
        if (_ImgIcon == null)
        {
            return;
        }

        // An id of 0 clears the icon. Any other id loads the sprite asynchronously, and the image
        // is set when the callback runs.
        if (arg1 == 0)
        {
            SetImage(_ImgIcon, null);
        }
        else
        {
            AssetLoaderManager.Instance.LoadSprite(arg1, delegate(Sprite spr)
            {
                SetImage(_ImgIcon, spr);
            }, false);
        }
    }

    public override void LevelChanged(int arg1) {

        // Levels below 1 are shown as 1, so a level of 0 displays as "Lv. 1".
        if (arg1 < 1)
        {
            arg1 = 1;
        }

        SetText(_TxtLevel, arg1, LevelFormat);
    }

    public override void RarityChanged(int arg1) {

        if (_stars == null) {
            return;
        }

        if (arg1 < 1)
        {
            arg1 = 1;
        }
        
        // Shows the first rarity stars and hides the rest. Rarity 3 with five images activates
        // indexes 0 to 2, and a rarity above the image count shows every star.
        for (int i = 0; i < _stars.Length; i++)
        {
            _stars[i].gameObject.SetActive(i < arg1);
        }
    }

    public override void TypeChanged(HeroType arg1)
    {
        if (_ImgType == null)
        {
            return;
        }

        if (arg1 == HeroType.None)
        {
            _ImgType.sprite = null;
        }
        else
        {
            // Loads the sprite from Resources by enum name, so HeroType.Attack loads
            // "HeroTypes/Attack".
            _ImgType.sprite = Resources.Load<Sprite>(string.Format(HeroTypeFormat, arg1.ToString()));
        }
    }

    public override void InBagTypeChanged(HeroInBagType arg1)
    {
        // Both markers are hidden for any value other than Selected or Used.
        SetActive(_ObjSelected, arg1 == HeroInBagType.Selected);
        SetActive(_ObjectUsed, arg1 == HeroInBagType.Used);
    }

    public override void NameChanged(string arg1)
    {
        base.NameChanged(arg1);
        SetText(_TxtName, arg1);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        HeroInBag.ExecuteClickHeroInBag();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        
    }
}
