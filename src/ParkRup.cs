using System;
using UnityEngine;

/// <summary>
/// Corner sensor: sets its static flag and reports through ApplyDamageRU to this object and its
/// parents, both true while inside a trigger tagged "Park" and false on leaving it.
/// </summary>
[Serializable]
public class ParkRup : MonoBehaviour
{
    [NonSerialized]
    public static bool RightUpOk;

    public ParkRup()
    {
    }

    /// <summary>
    /// Clears the static flag for each level.
    /// </summary>
    public virtual void Start() => ParkRup.RightUpOk = false;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.tag == "Park")) { ParkRup.RightUpOk = true; this.SendMessageUpwards("ApplyDamageRU", true); }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if ((other.tag == "Park")) { ParkRup.RightUpOk = false; this.SendMessageUpwards("ApplyDamageRU", false); }
    }

    /// <summary>
    /// Resent on each physics step while overlapping.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.tag == "Park")) { ParkRup.RightUpOk = true; this.SendMessageUpwards("ApplyDamageRU", true); }
    }

    public virtual void Main()
    {
    }
}
