// Stand-in for the vehicle physics package that Crack switches on and off with the driver.
// CarSound, CarAntiRollBar, CarSettings and CarVisuals are plain behaviours; CarControl, while
// enabled, drives its car's Rigidbody each fixed step from the game's touch controls.
using System;
using UnityEngine;

[Serializable]
public class CarSound : MonoBehaviour { }

[Serializable]
public class CarAntiRollBar : MonoBehaviour { }

[Serializable]
public class CarSettings : MonoBehaviour { }

[Serializable]
public class CarVisuals : MonoBehaviour { }

[Serializable]
public class CarControl : MonoBehaviour
{
    /// <summary>Speed, in units a second, for each second that the pedal has been held.</summary>
    public float acceleration = 2f;

    public float maxSpeed = 10f;

    /// <summary>Degrees the car turns per unit driven, for each degree of the steering wheel.</summary>
    public float turnPerUnit = 0.2f;

    public virtual void FixedUpdate()
    {
        float speed = Mathf.Clamp(Foward.HoldTime * this.acceleration, -this.maxSpeed, this.maxSpeed);
        if (Brake.brakeOk == 1) speed = 0;
        this.transform.Rotate(new Vector3(0, -S3.wheelAngle * this.turnPerUnit * speed * Time.deltaTime, 0));
        this.rigidbody.velocity = this.transform.forward * speed;
    }
}
