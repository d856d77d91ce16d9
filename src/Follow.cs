/*
 * Keeps the camera distance units from target and eases its height toward height units above it at
 * heightDamping per second, then aims it at the target. Nothing happens while target is unset.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class Follow : MonoBehaviour
{
	public Transform target;

	public float distance = 10f;

	public float height = 5f;

	public float heightDamping = 2f;

	public float rotationDamping = 3f;

	public virtual void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float targetAngle = target.eulerAngles.y;
		float targetHeight = target.position.y + height;
		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, targetHeight, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);
		transform.position = target.position;
		// With the identity rotation, the camera is placed distance units toward world -z from the
		// target, whatever way the target faces.
		transform.position -= rotation * Vector3.forward * distance;
		Vector3 cameraPosition = transform.position;
		cameraPosition.y = currentHeight;
		transform.position = cameraPosition;
		transform.LookAt(target);
	}
}
