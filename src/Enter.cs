/*
 * On each frame with touches, StopButtonHeld is set while a touch lies on StopButton. It is
 * cleared when no touch does, or when one on it ends. A touch on it while the round is not won,
 * crashed or timed out also raises CarEntryController's flags to open the door and take the car.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Enter : MonoBehaviour
{
	public GUITexture StopButton;

	[NonSerialized]
	public static bool StopButtonHeld;

	public virtual void Start()
	{
		StopButtonHeld = false;
	}

	public virtual void Update()
	{
		int touchCount = Input.touchCount;
		// With no touches at all, StopButtonHeld keeps its last value.
		if (touchCount > 0)
		{
			bool onButton = false;
			for (int i = 0; i < touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (StopButton.HitTest(touch.position))
				{
					onButton = true;
				}
				if (StopButton.HitTest(touch.position) && !LevelProgress.Win && !Crack.CrackOver && !Hbar.TimeOver)
				{
					StopButtonHeld = true;
					CarEntryController.OpenD = true;
					CarEntryController.CanEnterCar = false;
					CarEntryController.PendingEnterAnim = true;
					CarEntryController.GetCar = true;
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended && StopButton.HitTest(touch.position))
				{
					StopButtonHeld = false;
				}
			}
			if (!onButton)
			{
				StopButtonHeld = false;
			}
		}
	}
}
