/*
 * Door trigger for the driver. While the "Player" stays inside, entering is allowed. A pending
 * OpenD request plays the door animation and sound once, and 3 seconds later sends
 * ApplyDamage(true) up the hierarchy. While OutAn is set, it replays the opening and sends
 * ApplyDamage(false) each physics step, with the sound only the first time. The collider goes off
 * 2 seconds after DoorUnlocked rises and comes back when it falls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Open : MonoBehaviour
{
	public AudioClip DoorSound;

	[NonSerialized]
	public static bool OutS;

	public bool doorOpened;

	public virtual void Start()
	{
		OutS = false;
	}

	public virtual void Update()
	{
		if (CarEntryController.DoorUnlocked && !doorOpened)
		{
			doorOpened = true;
			StartCoroutine(CloseDoor());
		}
		if (!CarEntryController.DoorUnlocked && doorOpened)
		{
			collider.enabled = true;
			doorOpened = false;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player")
		{
			CarEntryController.CanEnterCar = true;
			print("OK");
			if (CarEntryController.OpenD && !CarEntryController.OutAn)
			{
				print("OOOOOOOOOOOOOOOOOOO");
				animation.Play("Open");
				// Cleared here so that a driver who stays in the trigger does not reopen the door
				// on the next step.
				CarEntryController.OpenD = false;
				audio.PlayOneShot(DoorSound);
				StartCoroutine(WaitCar());
			}
			if (CarEntryController.OutAn)
			{
				animation.Play("Open");
				SendMessageUpwards("ApplyDamage", false);
				if (!OutS)
				{
					audio.PlayOneShot(DoorSound);
					OutS = true;
				}
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			CarEntryController.CanEnterCar = false;
		}
	}

	public virtual IEnumerator WaitCar()
	{
		yield return new WaitForSeconds(3f);
		SendMessageUpwards("ApplyDamage", true);
	}

	public virtual IEnumerator CloseDoor()
	{
		yield return new WaitForSeconds(2f);
		collider.enabled = false;
	}
}
