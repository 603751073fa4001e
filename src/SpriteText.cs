/*
 * Draws a string as a row of sprite objects, one per character, and plays it as a rising, fading
 * popup. Setting Text reuses the objects in _damageSprites, creates more when the string is
 * longer, destroys the surplus when it is shorter, and then shifts Parent to center the row.
 * SetData places the object, stores the color, sets the text and starts Move. Move tweens the
 * object up and fades each sprite; after FinishMove drops the object back, the callback runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
public class SpriteText: MonoBehaviour
{
    public GameObject Parent;
    public GameObject DamageSprite;
    public List<Sprite> TextSprites;
    /// <summary>
    /// Character objects kept between texts. Entry i shows character i, so the list order must
    /// follow the string.
    /// </summary>
    public List<GameObject> _damageSprites;

    private string _text;
    private static Dictionary<string, int> _characterIndexes;

    [Header("Review Config")]
    public string StringNumber = string.Empty;

    public float CharacterSpace = 0.3f;
    public float Size = 1f;
    public float MoveUpDistance = 1f;
    public float TimeMove = 5f;
    public Color TextColor = Color.white;

    [HideInInspector]
    public Transform Dummy;
    [HideInInspector]
    public Vector3 OffsetDummy;
    public string Text
    {
        get { return _text; }
        protected set
        {
            _text = value;

            // An empty string destroys every character object and leaves Parent where it was.
            if (_text.Length == 0)
            {
                if (_damageSprites.Count > 0)
                {
                    for (int i = 0; i < _damageSprites.Count; i++)
                    {
                        var go = _damageSprites[i];
                        // RemoveAt(i--) keeps i on the entry that slid into the freed slot, so the
                        // loop walks the whole list.
                        _damageSprites.RemoveAt(i--);

                        if (go != null)
                        {
                            Destroy(go);
                        }
                    }
                }
            }

            if (_text.Length > 0)
            {
                // The loop bound is the larger of the text length and the pool size, so surplus
                // objects are visited and removed below.
                int renderCharCount = _text.Length > _damageSprites.Count ? _text.Length : _damageSprites.Count;
                int visibleCounter = 0;
                float sum = 0;

                while (visibleCounter < renderCharCount)
                {
                    if (visibleCounter < _text.Length)
                    {
                        if (_damageSprites.Count <= visibleCounter)
                        {
                            var gameObj = Instantiate(DamageSprite);

                            gameObj.transform.SetParent(Parent.transform);
                            // Position is set only when an object is created; a reused object
                            // keeps the place it was given then.
                            gameObj.transform.localPosition = new Vector3(visibleCounter * CharacterSpace, 0f, 0f);

                            gameObj.transform.localScale = new Vector3(1, 1, 1);

                            _damageSprites.Add(gameObj);
                        }

                        sum += (visibleCounter * CharacterSpace);

                        var currentSprite = _damageSprites[visibleCounter];

                        var sprite = currentSprite.GetComponent<SpriteRenderer>();

                        sprite.color = TextColor;

                        var str = _text.Substring(visibleCounter, 1);

                        // Digits 1 to 9 take sprites 0 to 8 and 0 takes sprite 9; then o, k,
                        // comma, m, i and s take 10 to 15. Any other character keeps the sprite
                        // that object last showed.
                        switch (str)
                        {
                            case "0":
                                sprite.sprite = TextSprites[9];
                                break;
                            case "1":
                                sprite.sprite = TextSprites[0];
                                break;
                            case "2":
                                sprite.sprite = TextSprites[1];
                                break;
                            case "3":
                                sprite.sprite = TextSprites[2];
                                break;
                            case "4":
                                sprite.sprite = TextSprites[3];
                                break;
                            case "5":
                                sprite.sprite = TextSprites[4];
                                break;
                            case "6":
                                sprite.sprite = TextSprites[5];
                                break;
                            case "7":
                                sprite.sprite = TextSprites[6];
                                break;
                            case "8":
                                sprite.sprite = TextSprites[7];
                                break;
                            case "9":
                                sprite.sprite = TextSprites[8];
                                break;
                            case "o":
                                sprite.sprite = TextSprites[10];
                                break;
                            case "k":
                                sprite.sprite = TextSprites[11];
                                break;
                            case ",":
                                sprite.sprite = TextSprites[12];
                                break;
                            case "m":
                                sprite.sprite = TextSprites[13];
                                break;
                            case "i":
                                sprite.sprite = TextSprites[14];
                                break;
                            case "s":
                                sprite.sprite = TextSprites[15];
                                break;
                        }

                        visibleCounter++;
                    }
                    else
                    {
                        // Past the text length, the surplus object is removed without advancing,
                        // and the bound shrinks. A pool of 6 with text "123" reuses 3 objects and
                        // destroys 3.
                        var go = _damageSprites[visibleCounter].gameObject;

                        _damageSprites.RemoveAt(visibleCounter);

                        if (go != null)
                        {
                            Destroy(go);
                        }

                        renderCharCount--;
                    }

                    
                }

                // sum holds the offsets of every sprite shown, new or reused. For example, three
                // sprites at spacing 0.3 give 0 + 0.3 + 0.6 = 0.9, and the parent shifts by -0.3.
                Parent.transform.localPosition = new Vector3(-sum / _text.Length, 0, 0);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Size is applied to all three axes, here and again in SetData.
        gameObject.transform.localScale = new Vector3(Size, Size, Size);
    }

    public void SetData(string number, Vector3 position, Color color, Action moveFinish = null)
    {
        // Depth is replaced by GameDefine.Z_TEXT_ANIMATION_BATTLE, so only x and y of the passed
        // position count.
        position = new Vector3(position.x, position.y, GameDefine.Z_TEXT_ANIMATION_BATTLE);
        gameObject.transform.localScale = new Vector3(Size, Size, Size);
        gameObject.transform.position = position;
        TextColor = color;

        SetText(number);
        Move(moveFinish);
    }

    public void SetText(string number)
    {
        Text = number;
    }

    IEnumerator FinishMove(Action moveFinish = null)
    {
        // Waits out the 1.2 s fade started in Move, then sets alpha to 0 directly.
        yield return new WaitForSeconds(1.2f);

        for (int i = 0; i < _damageSprites.Count; i++)
        {
            var sprite = _damageSprites[i].GetComponent<SpriteRenderer>();

            if(sprite != null)
            {
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
            }
        }

        // Moving back down by MoveUpDistance undoes the rise, so the object returns to where
        // SetData put it before the callback runs.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - MoveUpDistance, gameObject.transform.position.z);
        if(moveFinish != null)
        {
            moveFinish();
        }
    }

    public void Move(Action moveFinish = null)
    {
        // Rises by MoveUpDistance over TimeMove, then fades each sprite over 1.2 s. With the
        // defaults the popup takes about 5 + 1.2 = 6.2 s to reach the callback.
        Vector3 toTarget = new Vector3(gameObject.transform.position.x, MoveUpDistance + gameObject.transform.position.y, gameObject.transform.position.z);

        gameObject.transform.DOMove(toTarget, TimeMove).OnComplete(() =>
        {
            for (int i = 0; i < _damageSprites.Count; i++)
            {
                var sprite = _damageSprites[i].GetComponent<SpriteRenderer>();

                if (sprite != null)
                {
                    sprite.DOFade(0, 1.2f);
                }
            }

            StartCoroutine(FinishMove(moveFinish));
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
