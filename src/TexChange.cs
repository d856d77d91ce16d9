/*
 * Swaps this GUITexture each frame by GearChange.ChangeOk, showing C1 while it is false and C2
 * while it is true.
 */
using System;
using UnityEngine;

[Serializable]
public class TexChange : MonoBehaviour
{
    public Texture2D C1;

    public Texture2D C2;

    public TexChange()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        bool mutable_true = true;
        if (!GearChange.ChangeOk) this.guiTexture.texture = this.C1;
        if ((GearChange.ChangeOk == mutable_true)) this.guiTexture.texture = this.C2;
    }

    public virtual void Main()
    {
    }
}
