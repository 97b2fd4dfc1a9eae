/*
 * Captures the main camera into a new Texture2D by rendering it to a temporary RenderTexture and
 * reading the pixels back. It can also write the result as a PNG file.
 */
using System.IO;
using UnityEngine;

public class ScreenShoot : MonoBehaviour
{

    public static Texture2D TakeScreenShot()
    {
        return Screenshot();
    }

    static Texture2D Screenshot()
    {
        var width = Camera.main.pixelWidth;
        var height = Camera.main.pixelHeight;

        Camera camera = Camera.main;
        // Uses a 32-bit depth buffer. The camera's output goes to this texture only for the one
        // Render call.
        var rt = new RenderTexture(width, height, 32);
        camera.targetTexture = rt;
        Texture2D screenShot = new Texture2D(width, height, TextureFormat.ARGB32, false);

        camera.Render();
        RenderTexture.active = rt;
        screenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenShot.Apply();
        // Both the camera target and the active render texture are reset before the temporary
        // texture is destroyed.
        camera.targetTexture = null;

        RenderTexture.active = null;
        Destroy(rt);

        return screenShot;
    }

    /// <summary>
    /// The caller receives the texture and must destroy it when done, as Update does.
    /// </summary>
    public static Texture2D SaveScreenshotToFile(string fileName)
    {
        var texture = Screenshot();

        byte[] bytes = texture.EncodeToPNG();
        System.IO.File.WriteAllBytes(fileName, bytes);
        return texture;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Space writes Test.png to a relative path and then destroys the returned texture.
            Destroy(SaveScreenshotToFile("Test.png"));
        }

    }
}
