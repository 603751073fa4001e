/*
 * Provides extension helpers callable from any MonoBehaviour. They toggle activation, hide through
 * a CanvasGroup, reorder siblings, and set text and sprites. All but QueueOnDestroy ignore the
 * receiver m and skip a null target, and QueueOnDestroy attaches a hidden component that runs
 * actions when the object is destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class MonoBehaviourExtension {

  public static void SetActive(this MonoBehaviour m, Transform trans, bool isActive)
  {
    GameObject g = null;
    if (trans != null)
      g = trans.gameObject;

    // Checking activeSelf first skips redundant SetActive calls when the state already matches.
    if (g != null && g.activeSelf != isActive)
      g.SetActive(isActive);
  }

  public static void SetActive(this MonoBehaviour m, GameObject go, bool isActive)
  {
    if (go != null && go.activeSelf != isActive)
      go.SetActive(isActive);
  }

  public static void SetActive(this MonoBehaviour m, MonoBehaviour behaviour, bool isActive)
  {
    GameObject g = null;
    if (behaviour != null)
      g = behaviour.gameObject;

    if (g != null && g.activeSelf != isActive)
      g.SetActive(isActive);
  }


  public static void SetActiveByCanvas(this MonoBehaviour m, GameObject obj, bool active)
  {
    // Hides without deactivating, so scripts on the object keep running while it is invisible and
    // ignores input. A CanvasGroup is added on first use and reused afterwards.
    if (obj != null)
    {
      CanvasGroup canvas = obj.GetComponent<CanvasGroup>();

      if (canvas == null)
        canvas = obj.AddComponent<CanvasGroup>();

      canvas.interactable = active;
      canvas.alpha = active ? 1 : 0;
      canvas.blocksRaycasts = active;
    }
  }

  public static void SetSiblingIndex(this MonoBehaviour m, MonoBehaviour behaviour, int index)
  {
    Transform trans = null;
    if (behaviour != null)
      trans = behaviour.transform;

    if (trans != null)
      trans.SetSiblingIndex(index);
  }

  public static void SetSiblingIndex(this MonoBehaviour m, GameObject go, int index)
  {
    Transform trans = null;
    if (go != null)
      trans = go.transform;

    // Only this GameObject overload skips an index that already matches; the MonoBehaviour and
    // Transform overloads always set it.
    if (trans != null && trans.GetSiblingIndex() != index)
      trans.SetSiblingIndex(index);
  }

  public static void SetSiblingIndex(this MonoBehaviour m, Transform trans, int index)
  {
    if (trans != null)
      trans.SetSiblingIndex(index);
  }

  public static void SetText(this MonoBehaviour m, Text txt, object content, string format = "{0}")
  {
		// Null content leaves the existing text untouched; use SetTextAllowEmpty to write the
		// format anyway.
		if (txt != null && content != null)
			txt.text = string.Format(format, content);
  }

	public static void SetTextAllowEmpty(this MonoBehaviour m, Text txt, object content, string format = "{0}")
	{
		if (txt == null)
			return;
		// With format "{0} pts", a null content produces " pts".
		if (content == null)
			content = string.Empty;

		txt.text = string.Format(format, content);
	}

  public static void SetText(this MonoBehaviour m, Text txt, object[] arg, string format)
  {
    // The array fills several placeholders: format "{0}/{1}" with {3, 5} gives "3/5".
    if (txt != null)
      txt.text = string.Format(format, arg);
  }

  public static void SetImage(this MonoBehaviour m, Image img, Sprite spr)
  {
    if (img != null)
      img.sprite = spr;
  }

  public static void SetSpriteRenderer(this MonoBehaviour m, SpriteRenderer renderer, Sprite spr)
  {
    if (renderer != null)
      renderer.sprite = spr;
  }

  /// <summary>
  /// Runs the action when the behaviour's game object is destroyed, after the actions queued
  /// before it.
  /// </summary>
  public static void QueueOnDestroy(this MonoBehaviour m, Action action)
  {
    // A single DestroyQueue per game object collects the actions, so repeated calls append to one
    // list instead of adding components.
    var queue = m.GetComponent<DestroyQueue>();
    if (queue == null)
      queue = m.gameObject.AddComponent<DestroyQueue>();

    queue.Actions.Add(action);
  }

  /// <summary>
  /// Its OnDestroy passes each queued action to ActionUtil.Execute in the order they were added.
  /// </summary>
  private class DestroyQueue : MonoBehaviour
  {
    public readonly List<Action> Actions = new List<Action>();

    private void OnDestroy()
    {
      foreach (var action in Actions)
        ActionUtil.Execute(action);
    }
  }
}
