/*
 * Rescales the scene's GUI once, on Start, for the current screen size, taking 800x480 as the
 * reference layout. Every GUITexture pixel inset and every GUIText pixel offset found is
 * multiplied per axis by screen size over oriScale.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiScaler : MonoBehaviour
{
    public Vector2 oriScale;

    public Vector2 pixelOffset;

    public GuiScaler() => oriScale = new Vector2(800f, 480f);

    public virtual void Start()
    {
        GUITexture[] textures = ((GUITexture[])UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)));
        GUIText[] guitxts = ((GUIText[])UnityEngine.Object.FindObjectsOfType(typeof(GUIText)));
        // Per-axis scale factors; on a 1600x960 screen both are 2, so an inset of (10, 20, 100,
        // 50) becomes (20, 40, 200, 100).
        Vector2 resPC = new Vector2(Screen.width / oriScale.x, Screen.height / oriScale.y);
        for (int i = 0; i < textures.Length; i++) {
            GUITexture tx = textures[i];
            tx.pixelInset = new Rect(tx.pixelInset.x * resPC.x, tx.pixelInset.y * resPC.y, tx.pixelInset.width * resPC.x, tx.pixelInset.height * resPC.y);
        }
        for (int i = 0; i < guitxts.Length; i++) {
            GUIText txt = guitxts[i];
            txt.pixelOffset = new Vector2(txt.pixelOffset.x * resPC.x, txt.pixelOffset.y * resPC.y);
        }
    }

    public virtual void Main()
    {
    }
}
