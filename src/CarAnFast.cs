/*
 * Every frame, sets the playback speed of the "CarAn" clip to Speeds, so a changed value applies
 * at once; the default plays it at half speed.
 */
using System;

[Serializable]
public class CarAnFast : UnityEngine.MonoBehaviour
{
    public float Speeds;

    public CarAnFast() : base()
    {
        this.Speeds = 0.5f;
        return;
    }

    public virtual void Start()
    {
        return;
    }

    public virtual void Update()
    {
        this.animation["CarAn"].speed = this.Speeds;
        return;
    }

}
