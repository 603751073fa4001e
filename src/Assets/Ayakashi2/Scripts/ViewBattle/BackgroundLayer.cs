/*
 * Serializable description of one parallax layer in the battle scene. It forwards initialization,
 * sprite data and per-frame movement to its LayerParallax, and logs an error and does nothing when
 * none is assigned. A static helper turns a loaded texture into the sprite that the layer data
 * stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Ayakashi2.Scripts.ViewBattle
{
    [Serializable]
    public class BackgroundLayer
    {
        public enum StandardLayerType
        {
            Background,
            Ground,
            Frontground,
            Midground
        }
        [SerializeField]
        string LayerName;
        public StandardLayerType LayerType;
       
        public LayerParallax LayerParallax;
        
        public void OnInit(int moveDir)
        {
            if (LayerParallax == null)
            {
                Debug.LogError("cant find Layer parallax");
                return;
            }

            LayerParallax.OnInit(moveDir);
        }

        /// <summary>
        /// Appends rather than replaces, so each call adds one more entry after those already in
        /// LayerDatas. Both loop flags default to true.
        /// </summary>
        public void OnInsertData(long id, Sprite spr, List<GameObject> anims, bool isLoopTop = true, bool isLoopBottom = true)
        {
            if (LayerParallax == null)
            {
                Debug.LogError("cant find Layer parallax");
                return;
            }
            LayerParallax.LayerDatas.Add(new LayerParallax.LayerData()
            {
                Id = id,
                Sprite = spr,
                AnimSourceList = anims,
                IsLoopTop = isLoopTop,
                IsLoopBottom = isLoopBottom,
            });

        }

        public void OnMove(float step,int dir,float offsetWidth = 0)
        {
            if (LayerParallax == null)
            {
                Debug.LogError("cant find Layer parallax");
                return;
            }

            LayerParallax.OnUpdatePosition(step,dir,offsetWidth);
            
        }

        /// <summary>
        /// Uses the whole texture, a centered pivot and 100 pixels per unit, so a 1280-pixel-wide
        /// texture yields a sprite 12.8 units wide. Returns null for a null texture.
        /// </summary>
        public static Sprite CreateSpriteForBattle(Texture2D tex)
        {
            if (tex == null) return null;
            return Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f), 100f, 0, SpriteMeshType.FullRect);
        }
    }
}
