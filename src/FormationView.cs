/*
 * Shows one formation card: name, level, and front and back stats from localized formats, the
 * upgrade price or MAX at max level, and an active or inactive background sprite that follows
 * selection.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FormationView : FormationViewBase
{
    public Text _TxtTitle;
    public Text _TxtLevel;
    public Text _TxtFront;
    public Text _TxtBack;
    public TextMeshProUGUI _TxtPrice;
    public Image _ImgBg;
    public Sprite _SpriteActive;
    public Sprite _SpriteInActive;

    public override void DescriptionChanged(string arg1)
    {
        // The argument only gates the update; the shown values are read from the Formation view
        // model.
        if (string.IsNullOrEmpty(arg1)) return;
        _TxtTitle.text = Formation.Name;
        _TxtLevel.text = string.Format(Localize.Get("FormationView_FormatDesc_Level"), Formation.Level);
        _TxtFront.text = string.Format(Localize.Get("FormationView_FormatDesc_Front"), Formation.NumFront, Formation.ValueFront);
        _TxtBack.text = string.Format(Localize.Get("FormationView_FormatDesc_Back"), Formation.NumBack, Formation.ValueBack);
    }

    public override void PriceChanged(int arg1)
    {
        // At max level MAX replaces the numeric price.
        if (Formation.MaxLevel)
        {
            Utilities.SetText(_TxtPrice, "MAX");
        }
        else
        {
            Utilities.SetText(_TxtPrice, arg1);
        }
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void SelectedChanged(bool arg1)
    {
        base.SelectedChanged(arg1);
        // A selected card gets _SpriteActive and an unselected one gets _SpriteInActive.
        SetImage(_ImgBg, arg1 ? _SpriteActive : _SpriteInActive);
    }
}
