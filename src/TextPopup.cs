/*
 * Shows a TextMeshPro string as a short popup. SetData places and colors it, and Move tweens it up
 * by MoveUpDistance over TimeMove, then fades the text over 0.7 s. FinishMove lowers it back to
 * its start height before calling the callback. With the defaults the whole run takes 0.1 + 0.7 =
 * 0.8 s.
 */
using DG.Tweening;
using System;
using System.Collections;
using TMPro;
using UnityEngine;

public class TextPopup : MonoBehaviour
{
    public TextMeshPro Text;
    public float MoveUpDistance = 1f;
    public float TimeMove = 0.1f;
    // Use this for initialization
    void Start()
    {
    }

    public void SetData(string text, Vector3 position, Color color, Action moveFinish = null)
    {
        // Depth is offset by -7 from the given z, so a position at z 0 ends up at -7.
        position = new Vector3(position.x, position.y, -7f + position.z);
        gameObject.transform.position = position;
        Text.text = text;
        Text.color = color;
        Move(moveFinish);
    }

    IEnumerator FinishMove(Action moveFinish = null)
    {
        yield return new WaitForSeconds(0.7f);
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - MoveUpDistance, gameObject.transform.position.z);
        if (moveFinish != null)
        {
            moveFinish();
        }
    }

    public void Move(Action moveFinish = null)
    {
        Vector3 toTarget = new Vector3(gameObject.transform.position.x, MoveUpDistance + gameObject.transform.position.y, gameObject.transform.position.z);

        gameObject.transform.DOMove(toTarget, TimeMove).OnComplete(() =>
        {
            Text.DOFade(0, 0.7f);
            StartCoroutine(FinishMove(moveFinish));
        });
    }

    // Update is called once per frame
    void Update()
    {
    }
}
