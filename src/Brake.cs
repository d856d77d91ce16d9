/*
 * Tracks whether a touch is on the StopButton texture and publishes the result through two static
 * fields that other scripts read, such as BrakeChange for its icon. The state is only touched
 * while CarEntryController.GetCar is true. On each frame with touches, both fields are cleared and
 * then set again if any touch hits the button, so the state follows the fingers frame by frame.
 */
using System;

[Serializable]
public class Brake : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Mirrors ButtonHeld as 1 or 0, and Start resets both so a loaded scene begins released.
    /// </summary>
    [NonSerialized]
    public static int brakeOk;

    [NonSerialized]
    public static bool ButtonHeld;

    public UnityEngine.GUITexture StopButton;

    public Brake() : base()
    {
        return;
    }

    public virtual void Start()
    {
        Brake.brakeOk = 0;
        Brake.ButtonHeld = false;
        return;
    }

    public virtual void Update()
    {
        bool game;
        game = true;
        if (CarEntryController.GetCar == game)
        {
            int touchCount = UnityEngine.Input.touchCount;
            // With no touches nothing is written, so both fields keep last frame's values.
            if (touchCount > 0)
            {
                // Held only while a finger is on the button: one that slid off lets go.
                Brake.brakeOk = 0;
                Brake.ButtonHeld = false;
                for (int index = 0; index < touchCount; ++index)
                {
                    UnityEngine.Touch iTouch = UnityEngine.Input.GetTouch(index);
                    if (this.StopButton.HitTest(iTouch.position))
                    {
                        Brake.brakeOk = 1;
                        Brake.ButtonHeld = true;
                    }
                    
                    // A touch ending on the button releases the brake even if an earlier touch in
                    // this loop set it, but later touches in the same loop can set it again.
                    if (UnityEngine.Input.GetTouch(index).phase == UnityEngine.TouchPhase.Ended && this.StopButton.HitTest(iTouch.position))
                    {
                        Brake.brakeOk = 0;
                        Brake.ButtonHeld = false;
                    }
                }
            }
        }
        
        return;
    }

}
