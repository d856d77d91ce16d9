using System;
using UnityEngine;

/// <summary>
/// Corner sensor: sets its static flag and reports through ApplyDamageLD to this object and its
/// parents, both true while inside a trigger tagged "Park" and false on leaving it.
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
        if ((other.tag == "Park")) { ParkLd.LeftDownOk = true; this.SendMessageUpwards("ApplyDamageLD", true); }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if ((other.tag == "Park")) { ParkLd.LeftDownOk = false; this.SendMessageUpwards("ApplyDamageLD", false); }
    }

    /// <summary>
    /// Resent on each physics step while overlapping.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.tag == "Park")) { ParkLd.LeftDownOk = true; this.SendMessageUpwards("ApplyDamageLD", true); }
    }

    public virtual void Main()
    {
    }
}
