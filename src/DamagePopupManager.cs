/*
 * Shows a floating combat number. SetData colours a UI Text by popup type and places it 85 pixels
 * above the main camera's screen projection of a world point. After 1.2 seconds the object goes
 * back to ObjectPoolManager's damage-popup pool for reuse.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DamagePopupManager : MonoBehaviour
{
		public Text DamageLabel;
		
		private RectTransform _rect;
		private Vector3 _screenPointPosition;

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
		
		public Animator animator;
		
		/// <summary>
		/// Damage is red; AttackCounter and AttackDouble get slightly tinted greens; Heal, Reborn,
		/// OtherText and any unlisted type are pure green.
		/// </summary>
		public void SetData (Vector3 DamagePopupPosition, string Number, TextPopupType type = TextPopupType.Damage)
		{
				_rect = gameObject.GetComponent<RectTransform> ();
				_rect.localScale = new Vector3(1, 1, 1);
				DamageLabel.text = Number;
				
				Color cl = new Color(0, 1f, 0, 1f);
				switch(type)
				{
						case TextPopupType.AttackCounter:
								cl = new Color(0, 1f, 0.2f, 1f);
								break;
						case TextPopupType.AttackDouble:
								cl = new Color(0.2f, 1f, 0.2f, 1f);
								break;
						case TextPopupType.Damage:
								cl = new Color(1f, 0, 0, 1f);
								break;
						case TextPopupType.Heal:
								cl = new Color(0, 1f, 0, 1f);
								break;
						case TextPopupType.Reborn:
								cl = new Color(0, 1f, 0, 1f);
								break;
						case TextPopupType.OtherText:
								cl = new Color(0, 1f, 0, 1f);
								break;
				}
				DamageLabel.color = cl;

				_screenPointPosition = Camera.main.WorldToScreenPoint (DamagePopupPosition);
				// The 85 offset is in screen pixels, so it does not scale with camera distance.
				_rect.position = new Vector2 (_screenPointPosition.x, _screenPointPosition.y + 85);
				StartCoroutine(Destroy());
		}
		
		private void PlayAnim()
		{
				animator.Play("DamagePopupAnimation");
		}

		/// <summary>
		/// Returns the popup to the pool rather than destroying it.
		/// </summary>
		IEnumerator Destroy ()
		{
				yield return new WaitForSeconds (1.2f);
				Singleton<ObjectPoolManager>.Instance.AddObjectToAvailable(gameObject, ObjectPoolType.TypeDamagePopup);
		}
}
