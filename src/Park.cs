/*
 * Counts this spot as filled in the shared CarEntryController.WinP tally while all four of its
 * corner flags are set. The flags come from trigger colliders tagged RD, LD, LU and RU. Enter and
 * stay set them, exit clears them. ParkedOk records whether this spot has already been counted.
 * That way WinP rises by exactly one when the last corner arrives and falls by one when any corner
 * leaves, not once per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Park : MonoBehaviour
{
    public bool ParkedOk;

    public bool RightDownHit;

    public bool LeftDownHit;

    public bool RightUpHit;

    public bool LeftUpHit;

    public Park()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        bool mutable_true = true;
        // Counts the spot only on the transition to fully covered; ParkedOk blocks a second
        // increment on later frames.
        if (((this.RightDownHit == mutable_true) && (this.LeftDownHit == mutable_true) && (this.RightUpHit == mutable_true) && (this.LeftUpHit == mutable_true) && !this.ParkedOk)) {
            CarEntryController.WinP++;
            this.ParkedOk = true;
        }
        // Reverses the count once as soon as any corner is lost, and only if it was counted.
        if (!this.RightDownHit || !this.LeftDownHit || !this.RightUpHit || !this.LeftUpHit) if (this.ParkedOk == mutable_true) {
            CarEntryController.WinP--;
            this.ParkedOk = false;
        }
        print(CarEntryController.WinP);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        bool mutable_true = true;
        if ((other.tag == "RD")) this.RightDownHit = mutable_true;
        if ((other.tag == "LD")) this.LeftDownHit = mutable_true;
        if ((other.tag == "LU")) this.LeftUpHit = mutable_true;
        if ((other.tag == "RU")) this.RightUpHit = mutable_true;
    }

    /// <summary>
    /// Re-asserting on stay restores a flag that an exit from another collider with the same tag
    /// cleared.
    /// </summary>
    public virtual void OnTriggerStay(Collider other)
    {
        bool mutable_true = true;
        if ((other.tag == "RD")) this.RightDownHit = mutable_true;
        if ((other.tag == "LD")) this.LeftDownHit = mutable_true;
        if ((other.tag == "LU")) this.LeftUpHit = mutable_true;
        if ((other.tag == "RU")) this.RightUpHit = mutable_true;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        bool mutable_false = false;
        if ((other.tag == "RD")) this.RightDownHit = mutable_false;
        if ((other.tag == "LD")) this.LeftDownHit = mutable_false;
        if ((other.tag == "LU")) this.LeftUpHit = mutable_false;
        if ((other.tag == "RU")) this.RightUpHit = mutable_false;
    }

    public virtual void Main()
    {
    }
}
