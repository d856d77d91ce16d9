/*
 * Each frame shows ReleasedIcon or HeldIcon on this object's GUI texture according to
 * Brake.ButtonHeld, so the button image follows the state that Brake writes.
 */
using System;

[Serializable]
public class BrakeChange : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D ReleasedIcon;

    public UnityEngine.Texture2D HeldIcon;

    public BrakeChange() : base()
    {
        return;
    }

    public virtual void Start()
    {
        return;
    }

    public virtual void Update()
    {
        bool yeap;
        yeap = true;
        if (!Brake.ButtonHeld)
        {
            this.guiTexture.texture = this.ReleasedIcon;
        }
        
        if (Brake.ButtonHeld == yeap)
        {
            this.guiTexture.texture = this.HeldIcon;
        }
        
        return;
    }

}
