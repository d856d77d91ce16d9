using System;
using UnityEngine;

/// <summary>
/// Corner sensor: sets its static flag and reports through ApplyDamageRD to this object and its
/// parents, both true while inside a trigger tagged "Park" and false on leaving it.
/// </summary>
[Serializable]
public class ParkRd : MonoBehaviour
{
    [NonSerialized]
    public static bool RightDownOk;

    public ParkRd()
    {
    }

    /// <summary>
    /// Clears the static flag for each level.
    /// </summary>
    public virtual void Start() => ParkRd.RightDownOk = false;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.tag == "Park")) { ParkRd.RightDownOk = true; this.SendMessageUpwards("ApplyDamageRD", true); }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if ((other.tag == "Park")) { ParkRd.RightDownOk = false; this.SendMessageUpwards("ApplyDamageRD", false); }
    }

    /// <summary>
    /// Resent on each physics step while overlapping.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.tag == "Park")) { ParkRd.RightDownOk = true; this.SendMessageUpwards("ApplyDamageRD", true); }
    }

    public virtual void Main()
    {
    }
}
