/*
 * Drives the equipment level-up screen: the chosen base equipment, a bag of candidate equipment,
 * the selected materials, and the exp, level and gold readouts. Adding or removing a material and
 * changing the base each increment DataFlag, whose handler animates the next-exp bar from
 * _lastTotalExp to the new NextTotalExp and then stores it. BindBaseEquip resets every readout, to
 * zero or to the base's level and exp, and runs both after binding and on each base change. Hiding
 * the screen resets the view model data and destroys the material views.
 */
using TMPro;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

public class EquipLevelUpView : EquipLevelUpViewBase
{
    public ExpProgressbar SliderCurExp;
    public ExpProgressbar SliderNextExp;
    public Text LbCurLevel;
    public Text LbNextLevel;
    public Text LbNumberMaterial;
    public Text LbNoMaterial;
    public TextMeshProUGUI LbRequireGold;
    public EquipView BaseEquipView;
    public Transform HolderBagOfEquip;

    private ViewBase _bagOfEquipView;

    /// <summary>
    /// Total exp last shown on SliderNextExp, the start point of the next bar animation.
    /// </summary>
    private int _lastTotalExp;

    public override void AfterBind()
    {
        base.AfterBind();
        // Called directly so the readouts match a base equipment already set when binding
        // finishes.
        BindBaseEquip(EquipLevelUp.BaseEquip);
    }

    public override void MaterialBagChanged(BagOfEquipViewModel arg1)
    {
        base.MaterialBagChanged(arg1);

        if (arg1 == null)
            return;

        _bagOfEquipView = InstantiateView(arg1);
        InitTrans(_bagOfEquipView, Vector2.zero, true, HolderBagOfEquip);

        var rectTransform = _bagOfEquipView.GetComponent<RectTransform>();
        // Anchors from 0 to 1 with a zero sizeDelta stretch the bag to fill HolderBagOfEquip.
        rectTransform.anchorMin = new Vector2(0f, 0f);
        rectTransform.anchorMax = new Vector2(1f, 1f);
        rectTransform.sizeDelta = Vector2.zero;
    }

    public override void VisibleChanged(bool arg1)
    {
        base.VisibleChanged(arg1);

        gameObject.SetActive(arg1);

        if (arg1 == false)
        {
            EquipLevelUp.ResetData();
            // Clears every child of the material list parent so a reopened screen starts with no
            // material views.
            foreach (Transform child in _MaterialEquipsParent)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public override void BaseEquipChanged(EquipViewModel arg1)
    {
        // Order matters: BindBaseEquip sets _lastTotalExp first, so the DataFlag bump below
        // animates from the new base's exp.
        BindBaseEquip(arg1);

        EquipLevelUp.ExecuteReloadPageLevelUpEquip();

        EquipLevelUp.DataFlag++;
    }

    public override void NextTotalExpChanged(int nextTotalExp)
    {
        if (EquipLevelUp.BaseEquip == null || EquipLevelUp.BaseEquip.UserEquip == null)
        {
            SetText(LbNextLevel, "+0");
            return;
        }

        // Integer division gives levels reached; e.g. nextTotalExp 450 at level 2 gives 4 - 2 =
        // +2, and negative results clamp to 0.
        var nextLevel = (nextTotalExp / 100) - (EquipLevelUp.BaseEquip.UserEquip.Level);
        if (nextLevel < 0)
            nextLevel = 0;
        SetText(LbNextLevel, "+" + nextLevel);
    }

    public override void RequireGoldChanged(int arg1)
    {
        LbRequireGold.text = arg1.ToString();
    }

    public override ViewBase MaterialEquipsCreateView(ViewModel viewModel)
    {
        // Creating or removing a material view refreshes the count label and bumps DataFlag to
        // re-run the exp bar animation.
        SetText(LbNumberMaterial, EquipLevelUp.MaterialEquips.Count);
        EquipLevelUp.DataFlag++;
        return InstantiateView("EquipSquareSelect", viewModel);
    }

    public override void MaterialEquipsRemoved(ViewBase view)
    {
        if(view != null)
            Destroy(view.gameObject);
        SetText(LbNumberMaterial, EquipLevelUp.MaterialEquips.Count);
        EquipLevelUp.DataFlag++;
    }

    public override void DataFlagChanged(int arg1)
    {
        if (EquipLevelUp.BaseEquip != null)
        {
            var nextExp = EquipLevelUp.NextTotalExp;
            // Exp is scaled by 100 into bar units as doubles, e.g. 250 becomes 2.5.
            SliderNextExp.OnProgressbarFull(_lastTotalExp/100d, nextExp/100d);
            _lastTotalExp = nextExp;
        }
    }

    public override void StartLevelUpEquipExecuted(StartLevelUpEquipCommand command)
    {

    }

    public override void Update()
    {
        base.Update();
        // Checked every frame: the no-material label shows unless a base is set and at least one
        // material is selected.
        if (EquipLevelUp.BaseEquip != null && EquipLevelUp.MaterialEquips.Count > 0)
        {
            SetActive(LbNoMaterial, false);
        }
        else
        {
            SetActive(LbNoMaterial, true);
        }
    }

    private void InitTrans(Component viewBase, Vector3 pos, bool active, Transform parent)
    {
        var trans = viewBase.transform;
        trans.SetParent(parent);
        trans.localScale = Vector3.one;
        trans.localPosition = pos;
        trans.gameObject.SetActive(active);
    }

    private void BindBaseEquip(EquipViewModel arg1)
    {
        // A missing base or UserEquip clears the view and zeroes every label and bar.
        if (arg1 == null || arg1.UserEquip == null)
        {
            BaseEquipView.ViewModelObject = null;

            SetText(LbCurLevel, 0);
            SetText(LbNextLevel, 0);
            SetText(LbNumberMaterial, 0);

            LbRequireGold.text = 0.ToString();

            SliderCurExp.OnSetValue(0);
            SliderNextExp.OnSetValue(0);

            _lastTotalExp = 0;
            return;
        }

        BaseEquipView.ViewModelObject = arg1;

        SetText(LbCurLevel, arg1.UserEquip.Level);
        SetText(LbNextLevel, 0);
        SetText(LbNumberMaterial, 0);

        LbRequireGold.text = 0.ToString();

        // Both bars start at current exp / 100 (e.g. 150 gives 1.5), so the next bar only moves
        // ahead once materials are added.
        var curTotalExp = arg1.UserEquip.Exp;
        SliderCurExp.OnSetValue(curTotalExp / 100f);
        SliderNextExp.OnSetValue(curTotalExp / 100f);

        _lastTotalExp = curTotalExp;
    }
}
