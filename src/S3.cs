using System;
using UnityEngine;

/// <summary>
/// The steering wheel: while a finger is on its texture, wheelAngle is the finger's angle around the
/// texture's centre, 0 straight up and positive to the left, held within 150 either way.
/// </summary>
[Serializable]
public class S3 : MonoBehaviour
{
    [NonSerialized]
    public static bool S3Ok;

    [NonSerialized]
    public static float wheelAngle;

    public virtual void Start()
    {
        S3.S3Ok = false;
        S3.wheelAngle = 0;
    }

    public virtual void Update()
    {
        S3.S3Ok = false;
        S3.wheelAngle = 0;
        Vector2 centre = this.guiTexture.GetScreenRect().center;
        for (int index = 0; index < Input.touchCount; ++index)
        {
            Touch iTouch = Input.GetTouch(index);
            if (this.guiTexture.HitTest(iTouch.position) && iTouch.phase != TouchPhase.Ended)
            {
                S3.S3Ok = true;
                float angle = Mathf.Atan2(centre.x - iTouch.position.x, iTouch.position.y - centre.y) * Mathf.Rad2Deg;
                S3.wheelAngle = Mathf.Clamp(angle, -150, 150);
            }
        }
    }
}
