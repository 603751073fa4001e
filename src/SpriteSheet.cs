/*
 * An Image that picks its sprite by name from ListSprites. Setting SpriteName applies the match at
 * once, and Apply can also be run from the inspector context menu.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class SpriteSheet : Image
{
    [SerializeField]
    public List<Sprite> ListSprites = new List<Sprite>();

    private string _spriteName = string.Empty;
    
    public string SpriteName
    {
        get { return _spriteName; }
        set
        {
            _spriteName = value;
            Apply();
        }
    }

    [ContextMenu("Apply")]
    public void Apply()
    {
        // The first sprite with a matching name wins. With no match, the current sprite stays.
        var sprite = ListSprites.FirstOrDefault(x => x.name.Equals(_spriteName));
        if (sprite != null)
        {
            this.sprite = sprite;
        }
    }
}
