using System;
using UnityEngine;

/// <summary>
/// Corner sensor: reports through ApplyDamageRU to this object and its parents, sending true while
/// inside a trigger tagged "Park" and false on leaving it.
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
        if ((other.tag == "Park")) this.SendMessageUpwards("ApplyDamageRU", true);
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if ((other.tag == "Park")) this.SendMessageUpwards("ApplyDamageRU", false);
    }

    /// <summary>
    /// Resent on each physics step while overlapping.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.tag == "Park")) this.SendMessageUpwards("ApplyDamageRU", true);
    }

    public virtual void Main()
    {
    }
}
