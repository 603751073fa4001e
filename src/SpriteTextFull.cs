/*
 * Moves a sprite upward as a floating effect: SetData places the object with z set to -4.99, sets
 * the color and Text, then tweens it up by MoveUpDistance over TimeMove with DOTween. Setting a
 * non-empty Text reuses or instantiates a DamageSprite copy under Parent, resets its local
 * position and scale, and tints its SpriteRenderer; empty text destroys an existing copy. When the
 * tween ends the sprite's alpha is set to 0 and the object drops back by MoveUpDistance to the
 * height SetData gave it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class SpriteTextFull : MonoBehaviour {
    [Header("Review Config")]
    public string StringNumber = string.Empty;
    public float CharacterSpace = 0.3f;
    public float Size = 1f;
    public float MoveUpDistance = 1f;
    public float TimeMove = 0.8f;
    public Color TextColor = Color.white;
    public GameObject Parent;
    public GameObject DamageSprite;
    public List<Sprite> TextSprites;
    public GameObject DamageSpriteText;
    private string _text;

    public string Text {
        get {
            return _text;
        }
        // Precondition: value must not be null, since Length is read right away.
        protected set {
            _text = value;
            if (_text.Length == 0 && DamageSpriteText != null) {
                Destroy(DamageSpriteText);
                DamageSpriteText = null;
            }

            if (_text.Length > 0) {
                if (DamageSpriteText != null) {
                    DamageSpriteText.transform.SetParent(Parent.transform);
                    DamageSpriteText.transform.localPosition = new Vector3(0f, 0f, 0f);
                    DamageSpriteText.transform.localScale = new Vector3(1f, 1f, 1f);
                } else {
                    DamageSpriteText = Instantiate(DamageSprite);
                    DamageSpriteText.transform.SetParent(Parent.transform);
                    DamageSpriteText.transform.localPosition = new Vector3(0f, 0f, 0f);
                    DamageSpriteText.transform.localScale = new Vector3(1f, 1f, 1f);
                }

                DamageSpriteText.GetComponent<SpriteRenderer>().color = TextColor;
            }
        }
    }

    void Start() {
        gameObject.transform.localScale = new Vector3(Size, Size, Size);
    }

    /// <summary>
    /// The caller's z is replaced by -4.99; TextColor is set before Text because the Text setter
    /// applies it to the sprite.
    /// </summary>
    public void SetData(string number, Vector3 position, Color color, Action moveFinish = null) {
        position = new Vector3(position.x, position.y, -4.99f);
        gameObject.transform.localScale = new Vector3(Size, Size, Size);
        gameObject.transform.position = position;
        TextColor = color;
        Text = number;
        Move(moveFinish);
    }

    void FinishMove(Action moveFinish = null) {
        if (DamageSpriteText != null) {
            var spriteRenderer = DamageSpriteText.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null) {
                spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 0);
            }
        }

        // Subtracting MoveUpDistance undoes Move's rise: with y at 2 and a distance of 1, the
        // tween reaches 3 and this line puts it back at 2.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - MoveUpDistance,
            gameObject.transform.position.z);
        if (moveFinish != null) {
            moveFinish.Invoke();
        }
    }

    public void Move(Action moveFinish = null) {
        var position = new Vector3(gameObject.transform.position.x,
            MoveUpDistance + gameObject.transform.position.y,
            gameObject.transform.position.z);
        gameObject.transform.DOMove(position, TimeMove).OnComplete(delegate { FinishMove(moveFinish); });
    }

    void Update() {

    }
}
