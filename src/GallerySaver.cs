using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Takes the pictures that TakeSelfie keeps in its gallery.
/// </summary>
public static class GallerySaver
{
    /// <summary>
    /// Renders the camera into a new texture the size of the screen, shows it in the preview and
    /// appends it to pics, named by its number.
    /// </summary>
    public static void TakeShot(Camera camera, RawImage preview, List<CapturedImage> pics)
    {
        RenderTexture shot = new RenderTexture(Screen.width, Screen.height, 24);
        camera.targetTexture = shot;
        camera.Render();
        camera.targetTexture = null;
        preview.texture = shot;
        preview.gameObject.SetActive(true);
        pics.Add(new CapturedImage((pics.Count + 1).ToString(), shot));
    }
}
