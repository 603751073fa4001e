/*
 * Shows the current skills in a fixed row of Image slots. Every slot is reset to the prefab's
 * sprite, and then each skill's icon is loaded asynchronously through AssetLoaderManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/// <summary>
/// Battle realtime skill stack.
/// </summary>
public class BattleRealtimeSkillStack : MonoBehaviour
{
	public GameObject Parent;

	public Image PrefabSkillIcon;

	public List<Image> ListSkillIcon;

	/// <summary>
	/// Taken from the prefab icon in Start and used as the empty-slot sprite.
	/// </summary>
	private Sprite defaulSkillSprite;
	void Start ()
	{
		defaulSkillSprite = PrefabSkillIcon.sprite;
	}

	/// <summary>
	/// Slot i gets the icon of listSkill[i], and slots past the end of the list keep the default
	/// sprite; the list must not be longer than ListSkillIcon.
	/// </summary>
	public void RefeshStackSkill (List<SkillBattle> listSkill)
	{
		ClearSkillIcon ();

		for (int i = 0; i < listSkill.Count; i++) {
			
			LoadImg (ListSkillIcon [i], listSkill[i].MasterSkill.IconId);
		}
	}

	private void LoadImg (Image img, long id)
	{
		// The sprite arrives in a callback, so the slot shows the default sprite until loading
		// finishes.
		AssetLoaderManager.Instance.LoadSprite (id, (Sprite sprite) => {

			img.sprite = sprite;
		}, false);
	}

	private void ClearSkillIcon ()
	{
		for (int i = 0; i < ListSkillIcon.Count; i++) {

			ListSkillIcon [i].sprite = defaulSkillSprite;
		}
	}

}
