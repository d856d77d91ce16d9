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
		if (!(bool)target)
		{
			return;
		}
		float eulerAngles = target.eulerAngles.y;
		float position = target.position.y + height;
		float eulerAngles2 = transform.eulerAngles.y;
		float position2 = transform.position.y;
		eulerAngles2 = Mathf.LerpAngle(eulerAngles2, eulerAngles, rotationDamping * Time.deltaTime);
		position2 = Mathf.Lerp(position2, position, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);
		transform.position = target.position;
		transform.position -= rotation * Vector3.forward * distance;
		float num = position2;
		Vector3 position3 = transform.position;
		position3.y = num;
		transform.position = position3;
		transform.LookAt(target);
	}
}
