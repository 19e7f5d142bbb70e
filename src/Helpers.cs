/*
 * Captures screenshots as sprites and pushes them onto GameMgr's end-of-game stack. It also
 * triggers device vibration when the setting allows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Helpers : Singleton<Helpers>
{
    protected Helpers()
    { }

    public IEnumerator IGetScreenTexture()
    {
        // Reading screen pixels needs a completed frame, so this must run as a coroutine and waits
        // for the end of the frame.
        yield return new WaitForEndOfFrame();
        // Skips 200 px at the bottom and 200 px at the top. A 1080×1920 screen gives a 1080×1520
        // texture read from y = 200.
        var texture = new Texture2D(Screen.width, Screen.height - 400, TextureFormat.RGB24, false);
        var rect = new Rect(0, 200, Screen.width, Screen.height - 400);
        texture.ReadPixels(rect, 0, 0);
        texture.Apply(); //Apply the pixels read as the texture's colors
        var newScreenshot = Sprite.Create(texture, new Rect(0, 0, (float)System.Math.Floor(rect.width), (float)System.Math.Floor(rect.height)), new Vector2(0.5f, 0.5f));
        MonoSingleton<GameMgr>.Ins.m_GameEndCapterScreenShots.Push(newScreenshot);
    }

    public void CaptureCamera(Camera camera, Rect rect)
    {
        // The camera renders into a screen-sized RenderTexture that is made active, so ReadPixels
        // reads from it. The rect must lie within the screen size.
        RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 0);
        camera.targetTexture = renderTexture;
        camera.Render();
        RenderTexture.active = renderTexture;
        var texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        texture.ReadPixels(rect, 0, 0);
        texture.Apply();
        var newScreenshot = Sprite.Create(texture, new Rect(0, 0, rect.width, rect.height), new Vector2(0.5f, 0.5f));
        MonoSingleton<GameMgr>.Ins.m_GameEndCapterScreenShots.Push(newScreenshot);

        // The target and the active texture are reset before the RenderTexture is destroyed, so
        // the camera renders to the screen again.
        camera.targetTexture = null;
        RenderTexture.active = null;
        Object.Destroy(renderTexture);
    }

    public void Vibrate()
    {
        // Vibrates only on Android or iPhone players and only when the vibrate setting is on.
        if (Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (!Singleton<DataMgr>.Ins.vibrate)
            {
                return;
            }
            Handheld.Vibrate();
        }
    }
}
