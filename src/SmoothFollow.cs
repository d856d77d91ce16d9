using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public Transform target2;

	public float distance = 10f;

	public float height = 5f;

	public float heightDamping = 2f;

	public float rotationDamping = 3f;

	public virtual void FixedUpdate()
	{
		if (CarEntryController.GetCar)
		{
			rotationDamping = 3f;
			height = 3;
			distance = 4;
		}
		else
		{
			rotationDamping = 0.2f;
			height = 2.77f;
			distance = 6;
		}
	}

	public virtual void LateUpdate()
	{
		if (!CarEntryController.GetCar)
		{
			float eulerAngles = target.eulerAngles.y;
			float position = target.position.y + height;
			float eulerAngles2 = transform.eulerAngles.y;
			float position2 = transform.position.y;
			eulerAngles2 = Mathf.LerpAngle(eulerAngles2, eulerAngles, rotationDamping * Time.deltaTime);
			position2 = Mathf.Lerp(position2, position, heightDamping * Time.deltaTime);
			Quaternion rotation = Quaternion.Euler(0f, eulerAngles2, 0f);
			transform.position = target.position;
			transform.position -= rotation * Vector3.forward * distance;
			float num = position2;
			Vector3 position3 = transform.position;
			position3.y = num;
			transform.position = position3;
			transform.LookAt(target);
		}
		if (CarEntryController.GetCar)
		{
			float eulerAngles3 = target2.eulerAngles.y;
			float position4 = target2.position.y + height;
			float eulerAngles4 = transform.eulerAngles.y;
			float position5 = transform.position.y;
			eulerAngles4 = Mathf.LerpAngle(eulerAngles4, eulerAngles3, rotationDamping * Time.deltaTime);
			position5 = Mathf.Lerp(position5, position4, heightDamping * Time.deltaTime);
			Quaternion rotation2 = Quaternion.Euler(0f, eulerAngles4, 0f);
			transform.position = target2.position;
			transform.position -= rotation2 * Vector3.forward * distance;
			float num3 = position5;
			Vector3 position6 = transform.position;
			position6.y = num3;
			transform.position = position6;
			transform.LookAt(target2);
		}
	}
}
