/*
 * Works like CylefenNumText but draws each character with a scene SpriteRenderer rather than a UI
 * Image. Text clones, reuses, hides or destroys renderers in listNum so that each character of the
 * string gets one, with its sprite looked up in NumSprite. When updateSize is set, Update applies
 * the SizeText / DefaultSize scale and copies NumStr into Text each frame, in edit mode too.
 * OnDestroy detaches the sprites and clears both lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CylefenSprireNumText : MonoBehaviour
{
    private string text;

    public Color color = Color.white;
    public string NumStr = "0";
    public List<SpriteRenderer> listNum;
    public List<Sprite> NumSprite;

    public int DefaultSize = 32;

    /// <summary>
    /// With DefaultSize 32, the default 380 gives a scale of 380 / 32 = 11.875 on x and y.
    /// </summary>
    public int SizeText = 380;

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
                // The bound is max(text length, list length). "7.5" with 1 renderer gives 3 and
                // two clones; "9" with 4 renderers gives 4, and three are removed.
                var forCount = this.text.Length > this.listNum.Count ? this.text.Length : this.listNum.Count;
                var i = 0;
                while (i < forCount)
                {
                    if (i < this.text.Length)
                    {
                        if (this.listNum.Count <= i)
                        {
                            // Clones renderer 0, which must exist. The clone starts with that
                            // renderer's sprite and active state and gets its own sprite later in
                            // this pass.
                            var img = Instantiate(this.listNum[0]);
                            if (this.color != Color.white)
                            {
                                img.color = this.color;
                            }
                            this.listNum.Add(img);
                            img.transform.SetParent(this.transform);
                            var posz = img.transform.localPosition;
                            // Each clone gets a local z of -2 and a local scale of 100 on every
                            // axis. x and y keep what reparenting left, and nothing here spaces
                            // the digits apart.
                            img.transform.localPosition = new Vector3(posz.x, posz.y, -2);
                            img.transform.localEulerAngles = new Vector3(0, 0, 0);
                            img.transform.localScale = new Vector3(100, 100, 100);
                        }

        
                        if (this.listNum [i].gameObject != null)
                        {
                            this.listNum[i].gameObject.SetActive(true);
                        }
                        // Symbols and D, L and N are tested before the digit parse. They map to
                        // sprites 10 through 16 in the order ',', '.', '+', '!', 'D', 'L', 'N'.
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
                            // A character that is neither listed above nor a single digit leaves
                            // the renderer active with its previous sprite.
                            if (int.TryParse(this.text.Substring(i, 1), out n))
                            {
                                this.listNum [i].sprite = this.NumSprite [n];
                            }
                        }
                        i++;
                    }
                    else
                    {
                        var gameObj = this.listNum [i].gameObject;
                        this.listNum.RemoveAt(i);
                        if(gameObj!=null){
                            // Destroy is deferred and not allowed outside play mode, so
                            // DestroyImmediate is used in the editor.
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
            // Only x and y are scaled; z stays 1.
            this.transform.localScale = new Vector3((float)this.SizeText / this.DefaultSize, (float)this.SizeText / this.DefaultSize, 1);
             
            this.Text = this.NumStr;
        }
    }

    private void OnDestroy()
    {
        // The null check skips renderers whose objects are already destroyed. The renderers
        // themselves are not destroyed here.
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
