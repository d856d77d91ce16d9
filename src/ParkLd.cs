using System;
using UnityEngine;

/// <summary>
/// Corner sensor: reports through ApplyDamageLD to this object and its parents, sending true while
/// inside a trigger tagged "Park" and false on leaving it.
/// </summary>
[Serializable]
public class ParkLd : MonoBehaviour
{
    [NonSerialized]
    public static bool LeftDownOk;

    public ParkLd()
    {
    }

    /// <summary>
    /// Clears the static flag for each level.
    /// </summary>
    public virtual void Start() => ParkLd.LeftDownOk = false;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.tag == "Park")) this.SendMessageUpwards("ApplyDamageLD", true);
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if ((other.tag == "Park")) this.SendMessageUpwards("ApplyDamageLD", false);
    }

    /// <summary>
    /// Resent on each physics step while overlapping.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.tag == "Park")) this.SendMessageUpwards("ApplyDamageLD", true);
    }

    public virtual void Main()
    {
    }
}
