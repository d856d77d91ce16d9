/*
 * Handles the car crashing into walls and switches its driving components on and off.
 * ApplyDamage(true) enables the car parts and physics, and ApplyDamage(false) makes the body
 * kinematic and disables them; each acts only when the state actually changes. Update freezes the
 * body on a win, a time-out or a crash. While the car flag is set, it starts coroutines that make
 * the collider a trigger two seconds later. Once the trigger is armed, entering a wall-tagged
 * collider sets the static crash flags that CrackAn and CarStop read, and plays sounds, vibration
 * and particles.
 */
using System;
using System.Collections;

[Serializable]
public class Crack : UnityEngine.MonoBehaviour
{
    public UnityEngine.ParticleSystem myParticles;

    public UnityEngine.AudioClip CrackSound;

    public UnityEngine.AudioClip NoSound;

    public bool IsCarActive;

    public UnityEngine.GameObject CarAudioRoot;

    /// <summary>
    /// These flags are static so other scripts can see the crash, and Start clears all three so
    /// each scene load begins without a crash.
    /// </summary>
    [NonSerialized]
    public static bool CrackOver;

    /// <summary>
    /// A one-shot signal that CrackAn consumes, clearing it after it plays its animation.
    /// </summary>
    [NonSerialized]
    public static bool CrackAnn;

    [NonSerialized]
    public static bool FailGui;

    public bool TriggerEnabled;

    public Crack() : base()
    {
        return;
    }

    public virtual void ApplyDamage(bool damage)
    {
        bool iTrue;
        iTrue = true;
        // IsCarActive guards both branches, so a repeated call with the same value does nothing.
        if (damage == iTrue && !this.IsCarActive)
        {
            this.EnableCarParts();
            this.rigidbody.isKinematic = false;
        }
        
        if (!damage && this.IsCarActive == iTrue)
        {
            this.rigidbody.isKinematic = true;
            this.DisableCarParts();
        }
        
        return;
    }

    public virtual void Start()
    {
        Crack.CrackAnn = false;
        Crack.CrackOver = false;
        Crack.FailGui = false;
        return;
    }

    public virtual void Update()
    {
        bool wins;
        wins = true;
        if (CarEntryController.Win == wins || Hbar.TimeOver == wins || Crack.CrackOver == wins)
        {
            this.rigidbody.isKinematic = true;
        }
        
        // A new coroutine starts on every frame, so many run at once; each finishes two seconds
        // after it began, so the trigger state follows the car flag two seconds late.
        if (CarEntryController.GetCar == wins)
        {
            this.StartCoroutine(this.WaitThenEnableTrigger());
        }
        
        if (!CarEntryController.GetCar)
        {
            this.StartCoroutine(this.WaitThenDisableTrigger());
        }
        
        return;
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider c)
    {
        bool scash;
        scash = true;
        // Only wall-tagged colliders count, and only after the delayed coroutine has armed the
        // trigger.
        if (c.gameObject.tag == "wall" && this.TriggerEnabled == scash)
        {
            this.audio.PlayOneShot(this.CrackSound);
            Crack.CrackOver = true;
            Crack.FailGui = true;
            // Freezing the body stops it at the wall, and Update keeps it kinematic afterwards
            // because CrackOver stays set.
            this.rigidbody.isKinematic = true;
            Crack.CrackAnn = true;
            UnityEngine.iPhoneUtils.Vibrate();
            this.myParticles.Play();
            DeadCam.ShotShock = true;
            this.audio.PlayOneShot(this.NoSound);
        }
        
        return;
    }

    /// <summary>
    /// Enables the five driving behaviours and the audio root, and records this in IsCarActive for
    /// ApplyDamage. Each behaviour must be present on this object, because the cast result is used
    /// directly.
    /// </summary>
    public virtual void EnableCarParts()
    {
        (this.GetComponent(typeof(CarSound)) as UnityEngine.Behaviour).enabled = true;
        (this.GetComponent(typeof(CarAntiRollBar)) as UnityEngine.Behaviour).enabled = true;
        (this.GetComponent(typeof(CarControl)) as UnityEngine.Behaviour).enabled = true;
        (this.GetComponent(typeof(CarSettings)) as UnityEngine.Behaviour).enabled = true;
        (this.GetComponent(typeof(CarVisuals)) as UnityEngine.Behaviour).enabled = true;
        this.IsCarActive = true;
        this.CarAudioRoot.SetActiveRecursively(true);
        return;
    }

    /// <summary>
    /// The reverse of EnableCarParts: turns the same five behaviours and the audio root off and
    /// clears IsCarActive.
    /// </summary>
    public virtual void DisableCarParts()
    {
        (this.GetComponent(typeof(CarSound)) as UnityEngine.Behaviour).enabled = false;
        (this.GetComponent(typeof(CarAntiRollBar)) as UnityEngine.Behaviour).enabled = false;
        (this.GetComponent(typeof(CarControl)) as UnityEngine.Behaviour).enabled = false;
        (this.GetComponent(typeof(CarSettings)) as UnityEngine.Behaviour).enabled = false;
        (this.GetComponent(typeof(CarVisuals)) as UnityEngine.Behaviour).enabled = false;
        this.IsCarActive = false;
        this.CarAudioRoot.SetActiveRecursively(false);
        return;
    }

    /// <summary>
    /// Arms the wall trigger two seconds after the car flag is seen, so wall contact in that window
    /// does not cause a crash.
    /// </summary>
    public virtual IEnumerator WaitThenEnableTrigger()
    {
        yield return new UnityEngine.WaitForSeconds(2f);
        this.collider.isTrigger = true;
        this.TriggerEnabled = true;
    }

    /// <summary>
    /// Turns the collider back into a solid one two seconds after the car flag is seen cleared.
    /// </summary>
    public virtual IEnumerator WaitThenDisableTrigger()
    {
        yield return new UnityEngine.WaitForSeconds(2f);
        this.collider.isTrigger = false;
        this.TriggerEnabled = false;
    }

}
