/*
 * Shows a boss cut-in for a MasterCutIn. It loads the template prefab, puts one instance under
 * this layer on the "Focus" layer, then loads the name and nickname sprites into it. The show
 * animation and sound start only after both sprite loads have answered. When the animation
 * completes, the stored callback runs and Dispose tears the instance down. If the prefab fails to
 * load or has no BossCutInTemplate, the callback runs at once and nothing is shown.
 */
using System;
using UnityEngine;

namespace Assets.Ayakashi2.Scripts.ViewBattle
{
	public class LayerCutIn : MonoBehaviour
	{
		private const string path = "Prefabs/BossCutIn";

		private Action _callback;

		/// <summary>
		/// The single live cut-in instance owned by this layer; each new OnShowCutIn destroys the
		/// previous one before loading.
		/// </summary>
		private GameObject _cacheTemplate;

		private BossCutInTemplate _cacheCutInTemplate;

		public void OnShowCutIn(MasterCutIn masterCutIn, Action callback)
		{
			AssetLoaderManager.Instance.LoadPrefab(masterCutIn.Template, delegate(GameObject go)
			{
				// The old instance is removed before the null check, so even a failed load clears
				// any cut-in still on screen.
				if (_cacheTemplate != null)
				{
					UnityEngine.Object.Destroy(_cacheTemplate);
					_cacheTemplate = null;
				}
				if (go == null)
				{
					if (callback != null)
					{
						callback();
					}
				}
				else
				{
					_cacheTemplate = UnityEngine.Object.Instantiate(go);
					_cacheCutInTemplate = _cacheTemplate.GetComponent<BossCutInTemplate>();
					_cacheTemplate.transform.SetParent(base.transform);
					_cacheTemplate.transform.localPosition = Vector3.zero;
					_cacheTemplate.transform.localScale = Vector3.one;
					Utilities.SetLayerOnAll(_cacheTemplate, LayerMask.NameToLayer("Focus"));
					// A prefab missing BossCutInTemplate is removed here and the callback runs at once.
					if (_cacheTemplate == null || _cacheCutInTemplate == null)
					{
						if (_cacheTemplate != null)
						{
							UnityEngine.Object.Destroy(_cacheTemplate);
							_cacheTemplate = null;
						}
						if (callback != null)
						{
							callback();
						}
					}
					else
					{
						// The two sprite callbacks share this counter, and whichever arrives
						// second starts the show. For example, if the nickname answers first,
						// count becomes 1, then the name makes it 2 and triggers Play, sound and
						// shader fix.
						int count = 0;
						AssetLoaderManager.Instance.LoadSprite(masterCutIn.ImageName, delegate(Sprite spr)
						{
							count++;
							if (_cacheCutInTemplate != null)
							{
								_cacheCutInTemplate.SetName(spr);
							}
							if (count == 2)
							{
								_cacheCutInTemplate.Animator.Play(TriggerName.SHOW);
								AudioManagerExtension.PlaySound(AudioManager.Instance, masterCutIn.Sound, null);
								GameUtil.FixMaterialShader(_cacheTemplate, true);
							}
						}, false);
						AssetLoaderManager.Instance.LoadSprite(masterCutIn.ImageNickname, delegate(Sprite spr)
						{
							count++;
							if (_cacheCutInTemplate != null)
							{
								_cacheCutInTemplate.SetNickname(spr);
							}
							if (count == 2)
							{
								_cacheCutInTemplate.Animator.Play(TriggerName.SHOW);
								AudioManagerExtension.PlaySound(AudioManager.Instance, masterCutIn.Sound, null);
								GameUtil.FixMaterialShader(_cacheTemplate, true);
							}
						}, false);
						// The completion handler and callback are wired only on this success path;
						// the failure paths above call the callback directly.
						_callback = callback;
						_cacheCutInTemplate.Animator.OnAnimationComplete += OnCutInComplete;
						// The shader fix runs here once and again when the show starts, after both
						// sprites are assigned.
						GameUtil.FixMaterialShader(_cacheTemplate, true);
					}
				}
			});
		}

		/// <summary>
		/// Assigning null drops every completion subscriber, not just OnCutInComplete. Then the
		/// instance is destroyed immediately, with asset destruction allowed.
		/// </summary>
		public void Dispose()
		{
			if (_cacheCutInTemplate != null && _cacheCutInTemplate.Animator != null)
			{
				_cacheCutInTemplate.Animator.OnAnimationComplete = null;
			}
			_cacheCutInTemplate = null;
			UnityEngine.Object.DestroyImmediate(_cacheTemplate, true);
			_cacheTemplate = null;
		}

		/// <summary>
		/// The animation state name is ignored. The callback runs before Dispose, so the instance
		/// still exists while the callback executes.
		/// </summary>
		private void OnCutInComplete(string state)
		{
			if (_callback != null)
			{
				_callback();
			}
			Dispose();
		}
	}
}
