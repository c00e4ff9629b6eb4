/*
 * Renders the game and UI cameras into a texture of the given size and passes it to the share
 * call.
 */
using UnityEngine;

public class ShareScore : MonoBehaviour
{
    public Camera gameCamera;
    public Camera canvasCamera;
    public Texture2D capturedScreenShot;

    public void NativeShare(string caption, string message)
    {
    }

    public void NativeShareWithImage(string shareCaption, string shareMessage, Texture2D shareImage)
    {
    }

    public void TakeScreenShot(int width, int height, string shareCaption, string shareMessage)
    {
		RenderTexture renderTexture = new RenderTexture(width, height, 24);
		Destroy(capturedScreenShot);
		capturedScreenShot = new Texture2D(width, height, TextureFormat.RGB24, false);

		// ReadPixels copies from RenderTexture.active, so the target is made active before either
		// read.
		RenderTexture.active = renderTexture;

		gameCamera.targetTexture = renderTexture;
		gameCamera.Render();
		capturedScreenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		capturedScreenShot.Apply ();

		// The canvas camera draws into the same target, and the second read overwrites the
		// texture, so the shared image is whatever the target holds after both cameras have drawn.
		canvasCamera.targetTexture = renderTexture;
		canvasCamera.Render();
		capturedScreenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		capturedScreenShot.Apply ();

		NativeShareWithImage(shareCaption, shareMessage, capturedScreenShot);

		// The cameras and the active target are released before the render texture is destroyed,
		// so nothing keeps drawing into it.
		gameCamera.targetTexture = null;
		canvasCamera.targetTexture = null;

		RenderTexture.active = null;

		Destroy(renderTexture);
    }
}
