/*
 * Starts an asynchronous load of the background sprite named by BackgroundPath, and keeps an
 * IsAnimDone flag that Start clears and OnAnimComplete sets.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AnimStartGame : MonoBehaviour
{
    public string BackgroundPath;
    public TextMeshProUGUI TxtVersion;
    public TextMeshProUGUI UserId;
    public SpriteRenderer SprBackground;
    public AnimatorHelper Animator;
    [HideInInspector]
    public bool IsAnimDone;
    void Start()
    {
        IsAnimDone = false;
        StartCoroutine(loadBackgroundAsync());
    }
    public void OnAnimComplete()
    {
        IsAnimDone = true;
    }

    public IEnumerator loadBackgroundAsync()
    {
        // Waits a tenth of a second before the load request is issued.
        yield return new WaitForSeconds(0.1f);
        ResourceRequest asyn = Resources.LoadAsync<Sprite>(BackgroundPath);
        yield return asyn;
        // The as-cast yields null when no Sprite exists at BackgroundPath, which then clears the
        // renderer's sprite.
        Sprite spr = asyn.asset as Sprite;
        SprBackground.sprite = spr;
    }
}
