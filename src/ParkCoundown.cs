/*
 * Shows how many whole seconds the car has been held in place, as a texture from DiamondTexture.
 * Time accumulates only while CounCan is set, and stops on a crash, a time-over or after just over
 * 5 seconds. CoundownOk2 is the truncated count, 2.7 s selecting index 2. LevelProgress declares a
 * win when it reaches 4.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ParkCoundown : MonoBehaviour
{
    public Texture2D[] DiamondTexture;

    [NonSerialized]
    public static float CoundownOk;

    [NonSerialized]
    public static int CoundownOk2 = UnityBuiltins.parseInt(CoundownOk);

    [NonSerialized]
    public static bool CounCan;

    public ParkCoundown()
    {
    }

    public virtual void Start()
    {
        ParkCoundown.CoundownOk = 0;
        ParkCoundown.CounCan = false;
        ParkCoundown.CoundownOk2 = 0;
    }

    public virtual void Update()
    {
        bool mutable_true = true;
        this.guiTexture.texture = this.DiamondTexture[ParkCoundown.CoundownOk2];
        // The cap is checked before adding, so the total can slightly pass 5. For example, 4.98
        // plus 0.05 gives 5.03 and index 5.
        if (((ParkCoundown.CounCan == mutable_true) && (!(ParkCoundown.CoundownOk > 5) && !(Crack.CrackOver || Hbar.TimeOver))))
        {
            ParkCoundown.CoundownOk += Time.deltaTime;
            ParkCoundown.CoundownOk2 = UnityBuiltins.parseInt(ParkCoundown.CoundownOk);
        }
    }

    public virtual void Main()
    {
    }
}
