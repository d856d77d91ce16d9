/*
 * Makes the collider a trigger while CarEntryController.GetCar is set and solid otherwise; can
 * makes each switch happen once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class CarTriggerToggle : MonoBehaviour
{
	public bool can;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (CarEntryController.GetCar && can)
		{
			collider.isTrigger = true;
			can = false;
		}
		if (!CarEntryController.GetCar && !can)
		{
			collider.isTrigger = false;
			can = true;
		}
	}
}
