/*
 * Fills the formation upgrade popup. It shows the panel for the current formation type with its
 * localized name, and writes the price, success rate, current value and next level's front and
 * back values.
 */
using TMPro;
using UnityEngine;

public class UpgradeFormationView : UpgradeFormationViewBase
{
    public TextMeshProUGUI FormationTypeName;
    public TextMeshProUGUI UpgradeInfo_Num;
    public TextMeshProUGUI UpgradeInfo_NumAdd;
    public TextMeshProUGUI UpgradeInfo_Price;
    public TextMeshProUGUI UpgradeInfo_Rate;
    public GameObject Basic;
    public GameObject Balanced;
    public GameObject Offensive;
    public GameObject Defensive;

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);
    }

    public override void TypeChanged(FormationType arg1)
    {
        SetActive(Basic.gameObject, arg1 == FormationType.Basic);
        SetActive(Balanced.gameObject, arg1 == FormationType.Balanced);
        SetActive(Offensive.gameObject, arg1 == FormationType.Offensive);
        SetActive(Defensive.gameObject, arg1 == FormationType.Defensive);
        // The localization key is "Formation_" plus the enum name, for example
        // Formation_Offensive.
        FormationTypeName.text = Localize.Get("Formation_" + arg1);
    }

    public override void UpgradeInfoChanged(string arg1)
    {
        // The shown next level is the current level plus one, capped at 40: level 38 shows 39, and
        // levels 39 or 40 both show 40.
        int numAdd = (UpgradeFormation.CurrentLevel + 1);
        if (numAdd > 40) numAdd = 40;
        UpgradeInfo_Price.text = UpgradeFormation.Price + string.Empty;
        UpgradeInfo_Rate.text = UpgradeFormation.SuccessRate + "%";
        // The bound string is shown as is for the current value.
        UpgradeInfo_Num.text = arg1;
        UpgradeInfo_NumAdd.text = string.Format(Localize.Get("UpgradeFormationView_FormatDesc_NumAdd"),
            numAdd, UpgradeFormation.ValueFrontNext, UpgradeFormation.ValueBackNext);
    }

    protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
    {
        base.InitializeViewModel(model);
    }

    public override void Bind()
    {
        base.Bind();
    }
   
}
