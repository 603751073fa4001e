/*
 * Draws a string as a row of UI Images, one per character, choosing each Image's sprite from
 * NumSprite by that character. Assigning Text grows listNum by cloning its first Image under this
 * object, or shrinks it by destroying surplus Images, so after a non-empty assignment the list
 * length equals the string length. While updateSize is true, Update rescales the object and pushes
 * NumStr through Text every frame. OnDestroy drops the sprite references and empties both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update also runs in the editor, so with updateSize on, edits to NumStr or SizeText show outside
/// play mode; the removal path switches to DestroyImmediate there.
/// </summary>
[ExecuteInEditMode]
public class CylefenNumText : MonoBehaviour
{
    private string text;

    public Color color = Color.white;
    public string NumStr = "0";
    /// <summary>
    /// Index i shows character i. Element 0 is the template cloned when the text outgrows the list,
    /// so the list must be non-empty before a longer text is set.
    /// </summary>
    public List<Image> listNum;
    /// <summary>
    /// Entries 0-9 serve the digits and 10 to 16 serve ',', '.', '+', '!', 'D', 'L' and 'N', so
    /// using all of them needs at least 17 sprites.
    /// </summary>
    public List<Sprite> NumSprite;

    public int DefaultSize = 32;

    /// <summary>
    /// The scale factor is SizeText / DefaultSize in float, e.g. 38 / 32 = 1.1875 on x and y.
    /// </summary>
    public int SizeText = 38;

    public bool updateSize;

    public string Text
    {
        get
        {
            return this.text;
        }

        set
        {
            this.text = value;
            // Empty text hides the Images without removing them, so a later non-empty text reuses
            // and reactivates them.
            if (this.text.Length == 0)
            {
                for (var i = 0; i < this.listNum.Count; i++)
                {
                      if (this.listNum [i].gameObject != null)
                      {
                          this.listNum[i].gameObject.SetActive(false);
                      }
                }
            }
            else
            {
                var forCount = this.text.Length > this.listNum.Count ? this.text.Length : this.listNum.Count;
                var i = 0;
                // i advances only when a character is placed. A removal shifts the list left, so i
                // already names the next surplus Image, and forCount shrinks instead. E.g. "12"
                // with 4 Images: forCount is 4, i 0 and 1 are set, then two removals at i 2 end at
                // count 2.
                while (i < forCount)
                {
                    if (i < this.text.Length)
                    {
                        // The list grows by one per step, so Count equals i here and Add puts the
                        // clone at index i.
                        if (this.listNum.Count <= i)
                        {
                            var img = Instantiate(this.listNum[0]);
                            if (this.color != Color.white)
                            {
                                img.color = this.color;
                            }
                            this.listNum.Add(img);
                            img.transform.SetParent(this.transform);
                            var posz = img.transform.localPosition;
                            img.transform.localPosition = new Vector3(posz.x, posz.y, 0);
                            img.transform.localEulerAngles = new Vector3(0, 0, 0);
                            img.transform.localScale = new Vector3(1, 1, 1);
                        }

        
                        if (this.listNum [i].gameObject != null)
                        {
                            this.listNum[i].gameObject.SetActive(true);
                        }
                        if (this.text.Substring(i, 1) == ",")
                        {
                            this.listNum [i].sprite = this.NumSprite [10];
                        }
                        else if (this.text.Substring(i, 1) == ".")
                        {
                            this.listNum [i].sprite = this.NumSprite [11];
                        }  
                        else if (this.text.Substring(i, 1) == "+")
                        {
                            this.listNum [i].sprite = this.NumSprite [12];
                        }
                        else if (this.text.Substring(i, 1) == "!")
                        {
                            this.listNum [i].sprite = this.NumSprite [13];
                        }
                        else if (this.text.Substring(i, 1) == "D")
                        {
                            this.listNum [i].sprite = this.NumSprite [14];
                        }
                        else if (this.text.Substring(i, 1) == "L")
                        {
                            this.listNum [i].sprite = this.NumSprite [15];
                        }
                        else if (this.text.Substring(i, 1) == "N")
                        {
                            this.listNum [i].sprite = this.NumSprite [16];
                        }
                        else
                        {
                            int n;
                            if (int.TryParse(this.text.Substring(i, 1), out n))
                            {
                                this.listNum [i].sprite = this.NumSprite [n];
                            }
                        }
                        i++;
                    }
                    else
                    {
                        // The GameObject is read before RemoveAt so it can still be destroyed
                        // after leaving the list.
                        var gameObj = this.listNum [i].gameObject;
                        this.listNum.RemoveAt(i);
                        if(gameObj!=null){
                            if (Application.isPlaying)
                            {
                                Destroy( gameObj );
                            }
                            else
                            {
                                DestroyImmediate( gameObj );
                            }
                        }
                        forCount --;
                    }
                }
            }
        }
    }

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        if (this.updateSize)
        {
            this.transform.localScale = new Vector3((float)this.SizeText / this.DefaultSize, (float)this.SizeText / this.DefaultSize, 1);
             
            this.Text = this.NumStr;
        }
    }

    private void OnDestroy()
    {
        this.listNum.ForEach(l=>
                {
                    if (l != null)
                    {
                        l.sprite = null;    
                    } 
                }
            );
        this.NumSprite.ForEach(s=>
                {
                    s = null;    
                }
            );
        this.NumSprite.Clear();
        this.listNum.Clear();
    }
}
