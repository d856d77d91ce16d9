using System;
using UnityEngine;

/// <summary>
/// Holds the flag that Crack raises on a crash, for the camera's shock.
/// </summary>
[Serializable]
public class DeadCam : MonoBehaviour
{
    [NonSerialized]
    public static bool ShotShock;

    public virtual void Start()
    {
        DeadCam.ShotShock = false;
    }
}
