/*
 * Plays the "CarAn" animation and the collect sound when Crack raises CrackAnn, then clears the
 * flag so they play once per crash rather than every frame.
 */
using System;

[Serializable]
public class CrackAn : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip CollectSound;

    public CrackAn() : base()
    {
        return;
    }

    public virtual void Start()
    {
        return;
    }

    public virtual void Update()
    {
        bool rose;
        rose = true;
        if (Crack.CrackAnn == rose)
        {
            this.animation.Play("CarAn");
            this.audio.PlayOneShot(this.CollectSound);
            Crack.CrackAnn = false;
        }
        
        return;
    }

}
