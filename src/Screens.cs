/*
 * Scales the scene's GUI for the current screen against an 800x480 reference, like GuiScaler. It
 * also makes the four hidden result screens take part. FindObjectsOfType returns only active
 * objects, so those screens are switched on before the search. They are switched off again inside
 * the texture loop, after the GUI elements have already been collected. If the scene has no
 * GUITexture at all, that loop never runs and the screens stay active.
 */
using System;
using UnityEngine;

[Serializable]
public class Screens : MonoBehaviour
{
    public Vector2 oriScale;

    public Vector2 pixelOffset;

    public GameObject TimeOverScreen;

    public GameObject WinScreen;

    public GameObject LoseScreen;

    public GameObject BackScreen;

    public Screens() => oriScale = new Vector2(800f, 480f);

    public virtual void Start()
    {
        TimeOverScreen.SetActiveRecursively(true);
        WinScreen.SetActiveRecursively(true);
        LoseScreen.SetActiveRecursively(true);
        BackScreen.SetActiveRecursively(true);
        GUITexture[] textures = ((GUITexture[])UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)));
        GUIText[] guitxts = ((GUIText[])UnityEngine.Object.FindObjectsOfType(typeof(GUIText)));
        // A 1200x720 screen gives factors of 1.5 on both axes, so an offset of (40, 10) becomes
        // (60, 15).
        Vector2 resPC = new Vector2(Screen.width / oriScale.x, Screen.height / oriScale.y);
        for (int i = 0; i < textures.Length; i++) {
            // Repeating this each pass has no further effect after the first iteration.
            this.TimeOverScreen.SetActiveRecursively(false);
            this.WinScreen.SetActiveRecursively(false);
            this.LoseScreen.SetActiveRecursively(false);
            this.BackScreen.SetActiveRecursively(false);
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
