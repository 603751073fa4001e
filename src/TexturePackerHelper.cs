using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Renders objects into square textures of a given size and packs them into one atlas, side by
/// side in rows; hands back one sprite of the atlas per object, in the order asked, and the atlas.
/// </summary>
public class TexturePackerHelper : Singleton<TexturePackerHelper>
{
    public void PackToSprites(List<GameObject> objects, int size, Action<List<Sprite>, Texture2D> callback)
    {
        StartCoroutine(Pack(new List<GameObject>(objects), size, callback));
    }

    private IEnumerator Pack(List<GameObject> objects, int size, Action<List<Sprite>, Texture2D> callback)
    {
        // Rendering reads the frame, so it waits for the end of the frame.
        yield return new WaitForEndOfFrame();
        int count = objects.Count;
        int columns = Mathf.Max(1, Mathf.CeilToInt((float)Math.Sqrt(count)));
        int rows = Mathf.Max(1, Mathf.CeilToInt((float)count / columns));
        Texture2D atlas = new Texture2D(columns * size, rows * size, TextureFormat.RGBA32, false);
        List<Sprite> sprites = new List<Sprite>();

        GameObject cameraObject = new GameObject("TexturePackerCamera");
        Camera captureCamera = cameraObject.AddComponent<Camera>();
        captureCamera.orthographic = true;
        captureCamera.clearFlags = CameraClearFlags.SolidColor;
        captureCamera.backgroundColor = new Color(0, 0, 0, 0);
        RenderTexture renderTexture = new RenderTexture(size, size, 24);
        captureCamera.targetTexture = renderTexture;
        RenderTexture previous = RenderTexture.active;
        RenderTexture.active = renderTexture;
        for (int i = 0; i < count; i++)
        {
            int x = i % columns * size;
            int y = i / columns * size;
            GameObject target = objects[i];
            if (target != null)
            {
                Vector3 position = target.transform.position;
                cameraObject.transform.position = new Vector3(position.x, position.y, position.z - 10f);
                captureCamera.Render();
                atlas.ReadPixels(new Rect(0, 0, size, size), x, y);
            }
            sprites.Add(Sprite.Create(atlas, new Rect(x, y, size, size), new Vector2(0.5f, 0.5f)));
        }
        atlas.Apply();
        RenderTexture.active = previous;
        captureCamera.targetTexture = null;
        UnityEngine.Object.Destroy(renderTexture);
        UnityEngine.Object.Destroy(cameraObject);
        callback(sprites, atlas);
    }
}
