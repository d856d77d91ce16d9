using System;
using UnityEngine;

/// <summary>
/// Corner sensor: sets its static flag and reports through ApplyDamageLU to this object and its
/// parents, both true while inside a trigger tagged "Park" and false on leaving it.
/// </summary>
[Serializable]
public class ParkLup : MonoBehaviour
{
    [NonSerialized]
    public static bool LeftUpOk;

    public ParkLup()
    {
    }

    /// <summary>
    /// Clears the static flag for each level.
    /// </summary>
    public virtual void Start() => ParkLup.LeftUpOk = false;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.tag == "Park")) { ParkLup.LeftUpOk = true; this.SendMessageUpwards("ApplyDamageLU", true); }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if ((other.tag == "Park")) { ParkLup.LeftUpOk = false; this.SendMessageUpwards("ApplyDamageLU", false); }
    }

    /// <summary>
    /// Resent on each physics step while overlapping.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.tag == "Park")) { ParkLup.LeftUpOk = true; this.SendMessageUpwards("ApplyDamageLU", true); }
    }

    public virtual void Main()
    {
    }
}
