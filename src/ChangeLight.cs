/*
 * Cycles this renderer's shared material through materials, moving one slot every changeInterval
 * seconds of game time.
 */
using System;

[Serializable]
public class ChangeLight : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material[] materials;

    public float changeInterval;

    public ChangeLight() : base()
    {
        this.changeInterval = 0.33f;
        return;
    }

    public virtual void Update()
    {
        // An empty array returns before the modulo below, which would otherwise divide by zero.
        if (0 == this.materials.Length)
        {
            return;
        }
        
        // At a time of 1.0 with an interval of 0.33 the slot is 3, and with three materials the
        // modulo wraps it to slot 0.
        int index = (int)(UnityEngine.Time.time / this.changeInterval);
        index = index % this.materials.Length;
        this.renderer.sharedMaterial = this.materials[index];
        return;
    }

}
