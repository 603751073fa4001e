/*
 * One card in the skin stat carousel, showing a single UserHeroSkin's fixed stat bonuses and a
 * select button. ShowSkinParamInfo stores the skin, hides every bonus row and sets the button from
 * isUsing. It then reveals one row per matching stat, or the empty text when the skin has none.
 * The button calls RequestUseParam, which hands mySkin to the onRequestUseParam callback set by
 * the owner. RefreshUI later updates only the button, after the in-use skin changes.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.ViewModels;
using System;
using TMPro;

public class SkinParamInfo : MonoBehaviour {
    public TextMeshProUGUI TxtHPPlus;
    public TextMeshProUGUI TxtDEFPlus;
    public TextMeshProUGUI TxtATKPlus;
    public TextMeshProUGUI TxtATKPlus1;
    public TextMeshProUGUI TxtSPDPlus;
    public TextMeshProUGUI lb_btnSelect;
    public GameObject btnUse;
    public GameObject imgIsUsing;
    public GameObject txtEmptyGo, txtParamInfo;

    public UserHeroSkin mySkin;

    /// <summary>
    /// Set by the owning view; RequestUseParam does nothing while it is null.
    /// </summary>
    public Action<UserHeroSkin> onRequestUseParam;
    private Button btnUseScript;

    private void Start()
    {
        // The owner may call ShowSkinParamInfo right after instantiating, before Start runs, so
        // that method and RefreshUI also fetch the button when this field is still null.
        this.btnUseScript = this.btnUse.GetComponent<Button>();
    }

    /// <summary>
    /// Hides all five bonus rows, including the row not used for this hero's attack kind.
    /// </summary>
    private void HidePlusText()
    {
        SetActivePlusInfoText(TxtATKPlus.transform);
        SetActivePlusInfoText(TxtATKPlus1.transform);
        SetActivePlusInfoText(TxtDEFPlus.transform);
        SetActivePlusInfoText(TxtHPPlus.transform);
        SetActivePlusInfoText(TxtSPDPlus.transform);
    }

    /// <summary>
    /// Toggles the text's parent, so the whole row goes with it; the default false hides the row.
    /// </summary>
    private void SetActivePlusInfoText(Transform t, bool show = false)
    {
        t.parent.gameObject.SetActive(show);
    }

    public void RequestUseParam()
    {
        if (onRequestUseParam != null)
            onRequestUseParam(mySkin);
    }

    //Refresh UI for skin param
    public void RefreshUI(bool isUsing)
    {
        // An in-use skin gets the in-use label and a disabled button, so the current skin cannot
        // be selected again.
        lb_btnSelect.text = (isUsing ? Localize.Get("SkinParamInUse") : Localize.Get("SkinParamSelect"));
        if (this.btnUseScript == null) this.btnUseScript = this.btnUse.GetComponent<Button>();
        this.btnUseScript.interactable = !isUsing;
    }

    public void ShowSkinParamInfo(UserHeroSkin skin, bool isMagic = false, bool isUsing = false)
    {
        mySkin = skin;

        HidePlusText();
        // The info block is kept opposite to the empty text; it is set here and again once the
        // stat count is known.
        txtParamInfo.SetActive(!txtEmptyGo.activeSelf);

        lb_btnSelect.text = (isUsing ? Localize.Get("SkinParamInUse") : Localize.Get("SkinParamSelect"));
        if (this.btnUseScript == null) this.btnUseScript = this.btnUse.GetComponent<Button>();
        this.btnUseScript.interactable = !isUsing;

        int countStat = 0;

        // Without a master skin record the card stops here, with every bonus row hidden and the
        // button already set.
        if (skin.MasterHeroSkin == null)
            return;

        // Rows come from the master skin's FixedStats, not from the user skin's own Stats list.
        var listStat = skin.MasterHeroSkin.FixedStats;
        if (listStat.Count == 0)
            txtEmptyGo.SetActive(true);
        else
            txtEmptyGo.SetActive(false);
        txtParamInfo.SetActive(!txtEmptyGo.activeSelf);

        for (int i = 0; i < listStat.Count; i++)
        {
            var stat = listStat[i];
            // Unit stats show as a flat bonus, others get a percent sign: a From of 50 prints
            // "+50" for a Unit stat and "+50%" otherwise.
            StatValueType statType = EquipService.ValueTypeOf(stat.StatType);
            switch (stat.StatType)
            {
                // Both HP kinds share one row; if both appear, the later entry's text wins.
                case StatType.MaxHP:
                case StatType.CurrentHP:
                    TxtHPPlus.text = statType == StatValueType.Unit ? "+" + stat.From : "+" + stat.From + "%";
                    countStat++;
                    SetActivePlusInfoText(TxtHPPlus.transform, true);
                    break;
                case StatType.Def:
                    TxtDEFPlus.text = statType == StatValueType.Unit ? "+" + stat.From : "+" + stat.From + "%";
                    countStat++;
                    SetActivePlusInfoText(TxtDEFPlus.transform, true);
                    break;
                // Only one attack row is used, chosen by isMagic: a magic hero shows MagicAtk in
                // TxtATKPlus1 and skips PhysicAtk, other heroes the reverse.
                case StatType.MagicAtk:
                    if (isMagic)
                    {
                        TxtATKPlus1.text = statType == StatValueType.Unit ? "+" + stat.From : "+" + stat.From + "%";
                        countStat++;
                        SetActivePlusInfoText(TxtATKPlus1.transform, true);
                    }
                    break;
                case StatType.PhysicAtk:
                    if (!isMagic)
                    {
                        TxtATKPlus.text = statType == StatValueType.Unit ? "+" + stat.From : "+" + stat.From + "%";
                        countStat++;
                        SetActivePlusInfoText(TxtATKPlus.transform, true);
                    }
                    break;
                case StatType.Speed:
                    TxtSPDPlus.text = statType == StatValueType.Unit ? "+" + stat.From : "+" + stat.From + "%";
                    countStat++;
                    SetActivePlusInfoText(TxtSPDPlus.transform, true);
                    break;
                case StatType.None:
                default:
                    break;
            }
        }
    }
}
