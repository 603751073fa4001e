/*
 * Shows a material card with icon, name, description, owned count, requested count, type, an
 * owned-per-request text and a selection highlight. It draws from the user's material or, when
 * that is null, from the view model's master record alone. The request count is coloured by
 * whether the owned quantity covers it. A change of request count redraws the whole card through
 * MaterialChanged.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using TMPro;


public class MaterialView : MaterialViewBase
{
	public Image ImgIcon;
	public Image ImgSelect;
	public HeroTypeViewer TypeViewer;
	public TextMeshProUGUI TmpNumber;
	public TextMeshProUGUI TmpName;
	public TextMeshProUGUI TmpDescription;
	public TextMeshProUGUI TmpNumRequest;
	public TextMeshProUGUI TmpHavePerRequest;

	/// <summary>
	/// Colours shared by all cards: ColorEnough when the owned quantity covers the request,
	/// ColorLack otherwise.
	/// </summary>
	private static Color ColorEnough = new Color32(227, 201, 125, 255);
	private static Color ColorLack = Color.red;

    public override void IsSelectChanged(bool arg1)
    {
        if (ImgSelect != null)
        {
            ViewBase.SetActive(ImgSelect, arg1);
        }
    }

    public override void MaterialChanged(UserMaterial arg1)
    {
        // Either source is enough to draw the card; the card is blanked only when both are null.
        if (arg1 != null || Material.MasterMaterial != null)
        {
            // If both are set but refer to different masters, the update is skipped and the card
            // keeps its previous content.
            if (arg1 != null && Material.MasterMaterial != null && 
                Material.MasterMaterial.Id != arg1.MasterId)
            {
                return;
            }

            // The user material's master takes priority over the view model's master record.
            var mat = arg1 != null ? arg1.Master : Material.MasterMaterial;

            // Without a user material the owned count shows 0.
            Utilities.SetText(TmpNumber, arg1 != null ? arg1.Quantity.ToString() : "0", "{0}");
            Utilities.SetText(TmpName, mat.Name, "{0}");
            Utilities.SetText(TmpDescription, mat.Description, "{0}");
            Utilities.SetText(TmpNumRequest, Material.NumRequest, "{0}");

            // The colour is set only when a user material exists; with master-only data it keeps
            // its previous colour. Example: a request of 4 with 2 owned shows ColorLack, and a
            // request of 2 with 2 owned shows ColorEnough.
            if (TmpNumRequest != null && arg1 != null)
            {
                if (Material.NumRequest > arg1.Quantity)
                {
                    TmpNumRequest.color = ColorLack;
                }
                else
                {
                    TmpNumRequest.color = ColorEnough;
                }
            }

            if (TypeViewer != null)
            {
                TypeViewer.SetType(mat.Type);
            }

            // The icon is set later, through the load callback.
            AssetLoaderManager.Instance.LoadSprite(mat.IconId, spr =>
            {
                ViewBase.SetImage(ImgIcon, spr);
            }, false);
        }
        else
        {
            // The blank state clears the texts but leaves the icon and the owned-per-request text
            // as they were.
            Utilities.SetText(TmpName, string.Empty, "{0}");
            Utilities.SetText(TmpDescription, string.Empty, "{0}");
            Utilities.SetText(TmpNumber, string.Empty, "{0}");
            Utilities.SetText(TmpNumRequest, string.Empty, "{0}");

            if (TypeViewer != null)
            {
                TypeViewer.SetType(HeroType.None);
            }
        }
    }

    public override void NumRequestChanged(int arg1)
    {
        base.NumRequestChanged(arg1);
        // A request set after the material redraws the shown request count and its colour.
        MaterialChanged(Material.Material);
    }

	public override void HavePerRequestChanged(string arg1)
	{
	base.HavePerRequestChanged(arg1);
        Utilities.SetText(TmpHavePerRequest, arg1, "{0}");
	}
}
