/*
 * Shows model A until ApplyDamage(true), which swaps to model B after a two-second WaitCar delay;
 * ApplyDamage(false) restores A immediately.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class CarChange : MonoBehaviour
{
	public GameObject CarModelA;

	public GameObject CarModelB;

	public virtual void Start()
	{
		CarModelB.SetActiveRecursively(false);
	}

	public virtual void Update()
	{
	}

	public virtual void ApplyDamage(bool damage)
	{
		if (damage)
		{
			StartCoroutine(WaitCar());
		}
		// A WaitCar already pending from an earlier true call still swaps to B after this runs.
		if (!damage)
		{
			CarModelA.SetActiveRecursively(true);
			CarModelB.SetActiveRecursively(false);
		}
	}

	public virtual IEnumerator WaitCar()
	{
		yield return new WaitForSeconds(2f);
		CarModelA.SetActiveRecursively(false);
		CarModelB.SetActiveRecursively(true);
	}
}
