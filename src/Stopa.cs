/*
 * Stops this object's AudioSource every frame, silencing anything it plays.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Stopa : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		audio.Stop();
	}
}
